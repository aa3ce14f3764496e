using System;
using System.Globalization;
using System.Windows.Data;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// 根据转换比率转换数值的转换器
    /// </summary>
    public class RatableValueConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// 转换数据Rate参数支持 "*#"（倍数）类型进行数据转换为Double
        /// </summary>
        /// <returns>
        /// 转换后的值。 如果该方法返回 null，则使用有效的 null 值。
        /// </returns>
        /// <param name="value">绑定源生成的值。</param>
        /// <param name="targetType">绑定目标属性的类型。</param>
        /// <param name="parameter">要使用的转换器参数。</param>
        /// <param name="culture">要用在转换器中的区域信息。</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rate = double.NaN;
            var datas = double.NaN;
            // The value and the parameter must both parse as doubles. Otherwise the value is
            // passed on unchanged. A null value throws on ToString.
            if ((double.TryParse(value.ToString(), out datas) && double.TryParse(parameter as string, out rate)))
            {
                // For example, a value of 12 with parameter "0.5" gives 6. ConvertBack divides, so
                // the round trip returns 12.
                return datas * rate;
            }
            return value;
        }

        /// <summary>
        /// 转换数据Rate参数支持 "*#"（倍数）类型进行数据ConvertBack为Double
        /// </summary>
        /// <returns>
        /// 转换后的值。 如果该方法返回 null，则使用有效的 null 值。
        /// </returns>
        /// <param name="value">绑定目标生成的值。</param>
        /// <param name="targetType">要转换为的类型。</param>
        /// <param name="parameter">要使用的转换器参数。</param>
        /// <param name="culture">要用在转换器中的区域信息。</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rate = double.NaN;
            var datas = double.NaN;
            if ((double.TryParse(value.ToString(), out datas) && double.TryParse(parameter as string, out rate)))
            {
                // A parameter of "0" divides by zero and yields infinity or NaN instead of
                // throwing.
                return datas / rate;
            }
            return value;
        }
        #endregion
    }
}
