/*
 * Binding converter between booleans and Visibility: Convert turns true into Visible and false
 * into Collapsed, and a converter parameter of "Reverse", in any letter case, swaps the two.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// 布尔值向可见性转换器
    /// </summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                bool tempValue;
                // The value is read through its string form, so bool values and text such as
                // "true" both parse; anything else, and null, yields null rather than a
                // Visibility.
                if (bool.TryParse(value.ToString(), out tempValue))
                {
                    if (parameter != null && "Reverse".Equals(parameter as string, StringComparison.OrdinalIgnoreCase))
                    {
                        return tempValue ? Visibility.Collapsed : Visibility.Visible;
                    }
                    return tempValue ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (parameter != null && "Reverse".Equals(parameter as string, StringComparison.OrdinalIgnoreCase))
                {
                    // ConvertBack only tests for Visible, so Hidden and Collapsed both map to
                    // false, or to true when reversed.
                    return !value.ToString().Equals(Visibility.Visible.ToString());
                }
                return value.ToString().Equals(Visibility.Visible.ToString());
            }
            return null;
        }
    }
}
