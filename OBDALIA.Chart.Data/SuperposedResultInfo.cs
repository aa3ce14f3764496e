/*
 * Describes a numeric span by its largest and smallest value, built either from a value pair or by
 * adding up a list. Two spans are combined with | or & into the span covering both. The setters
 * are private, so a span never changes after construction.
 */
namespace OBDALIA.Chart.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// 叠加结果
    /// </summary>
    public class SuperposedResultInfo
    {
        /// <summary>
        /// 初始化 SuperposedResultInfo 类的新实例
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        public SuperposedResultInfo(double maxValue, double minValue)
        {
            this.MaxValue = maxValue;
            this.MinValue = minValue;
        }

        /// <summary>
        /// 初始化 SuperposedResultInfo 类的新实例
        /// </summary>
        /// <param name="subItems">子项集合</param>
        public SuperposedResultInfo(IEnumerable<double> subItems)
        {
            // The sum starts at 0, so an empty list gives MaxValue 0 and MinValue 0. MinValue
            // stays 0 whatever the items add up to, e.g. 2, 3, -1 gives 4 and 0, while -2, -3
            // gives -5 and 0.
            double maxValue = 0;
            foreach (double item in subItems)
            {
                maxValue += item;
            }
            this.MinValue = 0;
            this.MaxValue = maxValue;
        }

        /// <summary>
        /// 最大值
        /// </summary>
        private double maxValue;

        /// <summary>
        /// 最大值
        /// </summary>
        public double MaxValue
        {
            get { return maxValue; }
            private set { maxValue = value; }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        private double minValue;

        /// <summary>
        /// 最小值
        /// </summary>
        public double MinValue
        {
            get { return minValue; }
            private set { minValue = value; }
        }
    
        /// <summary>
        /// 重载|
        /// </summary>
        /// <param name="info1">结果1</param>
        /// <param name="info2">结果2</param>
        /// <returns>运算结果</returns>
        public static SuperposedResultInfo operator |(SuperposedResultInfo info1, SuperposedResultInfo info2)
        {
            // A null side returns the other input itself rather than a copy, so a fold that starts
            // from null yields the first real range, and two nulls give null.
            if (info1 == null)
            {
                return info2;
            }

            if (info2 == null)
            {
                return info1;
            }

            // The result takes the larger maximum and the smaller minimum, e.g. (5,2) | (3,-1)
            // gives (5,-1).
            double maxValue = (info1.MaxValue > info2.MaxValue) ? info1.MaxValue : info2.MaxValue;
            double minValue = (info1.MinValue < info2.MinValue) ? info1.MinValue : info2.MinValue;
            return new SuperposedResultInfo(maxValue, minValue);
        }

        /// <summary>
        /// 重载 &amp;
        /// </summary>
        /// <param name="info1">结果1</param>
        /// <param name="info2">结果2</param>
        /// <returns>运算结果</returns>
        public static SuperposedResultInfo operator &(SuperposedResultInfo info1, SuperposedResultInfo info2)
        {
            // The & operator follows the same rules as |, including the null cases, and yields the
            // same covering range.
            if (info1 == null)
            {
                return info2;
            }

            if (info2 == null)
            {
                return info1;
            }

            double maxValue = (info1.MaxValue > info2.MaxValue) ? info1.MaxValue : info2.MaxValue;
            double minValue = (info1.MinValue < info2.MinValue) ? info1.MinValue : info2.MinValue;
            return new SuperposedResultInfo(maxValue, minValue);
        }
    }
}
