/*
 * Holds one chart value with a title and a tag as dependency properties, and reduces that value to
 * a SuperposedResultInfo range through SuperposedResult. The value may be a number, numeric text
 * or another ISuperposable such as a DataPointCollection, so the reduction recurses through nested
 * points. IsSumSubItems decides whether a nested list of points is added up or has its own range
 * passed through.
 */
namespace OBDALIA.Chart.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using OBDALIA.Chart.Common.Interfaces;
    using OBDALIA.Chart.Data.Interfaces;
    using System.ComponentModel;

    /// <summary>
    /// DataPoint 类
    /// </summary>
    public class DataPoint : DependencyObject, IDataPoint
    {
        #region 构造函数
        
        /// <summary>
        /// 初始化 DataPoint 类的新实例
        /// </summary>
        public DataPoint()
        {        
        }

        /// <summary>
        /// 初始化 DataPoint 类的新实例
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="value">值</param>
        public DataPoint(string title, object value)
        {
            this.Title = title;
            this.Value = value;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置 用于表示 NameProperty 依赖属性的标识符
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(
        "Name", typeof(string), typeof(DataPoint), new PropertyMetadata(null, OnPropertyChanged));

        /// <summary>
        /// 获取或设置名称
        /// </summary>
        [Category("BelriVio")]
        public string Title
        {
            // Title is stored under the property registered as "Name", so the dependency-property
            // metadata and change callback identify it as Name rather than Title.
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// 获取或设置 用于表示 ValueProperty 依赖属性的标识符
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        "Value", typeof(object), typeof(DataPoint), new PropertyMetadata(null, OnPropertyChanged));

        /// <summary>
        /// 获取或设置 值
        /// </summary>
        [Category("BelriVio")]
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// 获取或设置 用于表示 TagProperty 依赖属性的标识符
        /// </summary>
        public static readonly DependencyProperty TagProperty = DependencyProperty.Register(
        "Tag", typeof(object), typeof(DataPoint), new PropertyMetadata(null));

        /// <summary>
        /// 获取或设置附属数据的对象
        /// </summary>
        [Category("BelriVio")]
        public object Tag
        {
            get { return GetValue(TagProperty); }
            set { SetValue(TagProperty, value); }
        }

        /// <summary>
        /// 属性改变时调用
        /// </summary>
        /// <param name="sender">发生事件的对象</param>
        /// <param name="args">属性事件参数</param>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {

        }
        /// <summary>
        /// 是否叠加该点的子点数据
        /// </summary>
        private bool isSumSubItems;

        /// <summary>
        /// 是否叠加该点的子点数据
        /// </summary>
        public bool IsSumSubItems
        {
            get { return isSumSubItems; }
            set { isSumSubItems = value; }
        }

        /// <summary>
        /// 叠加的结果
        /// </summary>
        public object SuperposedResult
        {
            get
            {
                // A missing value gives null rather than a range, which the | operator then treats
                // as nothing to merge.
                if (Value == null)
                {
                    return null;
                }

                // Nested values are checked first: anything implementing ISuperposable supplies
                // its own range, so a DataPointCollection held as Value is reduced before any text
                // parsing is tried.
                if (typeof(ISuperposable).IsInstanceOfType(this.Value))
                {
                    //如果该DataPoint的值的类型是IEnumerable<DataPoint>类型且需要叠加子点数据,那么返回所有子点值的和
                    if (typeof(IEnumerable<IDataPoint>).IsInstanceOfType(this.Value) && this.IsSumSubItems)
                    {
                        var collection = this.Value as IEnumerable<IDataPoint>;
                        // Select is lazy, so each sub point's value is turned into text and parsed
                        // only when the SuperposedResultInfo constructor loops over it, and
                        // double.Parse throws FormatException on text that is not a number. For
                        // sub values 2, "3" and -1 the result is MaxValue 4, MinValue 0.
                        IEnumerable<double> subItems = collection.Select(dataPoint => double.Parse(dataPoint.Value.ToString()));
                        return new SuperposedResultInfo(subItems);
                    }
                    else
                    {
                        // Without summing, the nested value's own range is passed through, e.g. a
                        // collection holding 5 and 3 gives MaxValue 5, MinValue 3.
                        return (this.Value as ISuperposable).SuperposedResult;
                    }
                }
                else
                {
                    double value;
                    // Any other value is read through its text form in the current culture, so 3.5
                    // or "3.5" becomes the single-point range 3.5 to 3.5.
                    if (double.TryParse(this.Value.ToString(), out value))
                    {
                        return new SuperposedResultInfo(value, value);
                    }                    
                    else
                    {
                        // Text that does not parse, such as a label, has no place on a numeric
                        // range and ends the read with NotSupportedException.
                        throw new NotSupportedException();
                    }
                }
            }
        }
        #endregion
    }
}
