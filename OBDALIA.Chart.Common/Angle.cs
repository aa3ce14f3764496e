/*
 * Holds a single angle number in a Value dependency property, so an instance can take part in WPF
 * binding, styling and animation like other DependencyObjects. The arithmetic operators never
 * change their operands: each builds a new Angle from the Values and treats a null operand as
 * contributing nothing. The comparison operators, against another Angle or a plain double, answer
 * false whenever an Angle operand is null.
 */
using System.Windows;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// 类 角度类
    /// </summary>
    public class Angle : DependencyObject
    {
        #region 构造函数
        public Angle()
        { }
        public Angle(double value)
        {
            this.Value = value;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 属性 角度值
        /// </summary>
        [System.ComponentModel.Category("TCChart")]
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Registered with a default of 0, so an Angle made by the parameterless constructor reads
        /// as 0 until Value is set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
           DependencyProperty.Register("Value",
          typeof(double), typeof(Angle), new PropertyMetadata(0d));

        #endregion

        #region 方法

        #region 角度COPY
        /// <summary>
        /// 方法 角度相加操作符
        /// </summary>
        public static Angle operator +(Angle angle1, Angle angle2)
        {
            // A null side is skipped rather than read; for example null + Angle(30) gives a new
            // Angle(30), a separate object from the right operand.
            if (angle1 == null)
                return new Angle(angle2.Value);

            if (angle2 == null)
                return new Angle(angle1.Value);

            return new Angle(angle1.Value + angle2.Value);
        }


        public static Angle operator -(Angle angle1, Angle angle2)
        {
            // With a null left side the result is the negated right value, so null - Angle(30)
            // gives Angle(-30).
            if (angle1 == null)
                return new Angle(-angle2.Value);

            if (angle2 == null)
                return new Angle(angle1.Value);

            return new Angle(angle1.Value - angle2.Value);
        }


        #endregion

        #region 运算符重载 大于小于

        /// <summary>
        /// 属性 小于
        /// </summary>
        public static bool operator <(Angle angle1, Angle angle2)
        {
            // Because == is not overloaded here, these null checks compare references; with either
            // side null both < and > return false, so a null is never ordered.
            if (angle1 != null && angle2 != null)
            {
                return angle1.Value < angle2.Value;
            }
            return false;
        }

        /// <summary>
        /// 属性 大于
        /// </summary>
        public static bool operator >(Angle angle1, Angle angle2)
        {
            if (angle1 != null && angle2 != null)
            {
                return angle1.Value > angle2.Value;
            }
            return false;
        }

        #endregion

        #region 运算符重载 Value小于/大于/等于

        /// <summary>
        /// 属性 小于
        /// </summary>
        /// <param name="angle2Value">角2度</param>
        public static bool operator <(Angle angle1, double angle2Value)
        {
            if (angle1 != null)
            {
                return angle1.Value < angle2Value;
            }
            return false;
        }


        /// <summary>
        /// 属性 大于
        /// </summary>
        /// <param name="angle2Value">角2度</param>
        public static bool operator >(Angle angle1, double angle2Value)
        {
            if (angle1 != null)
            {
                return angle1.Value > angle2Value;
            }
            return false;
        }
        #endregion

        #endregion
    }
}
