/*
 * Binding converter that shows an element when a count is nonzero and hides it when the count is
 * zero or the value is null; the parameter "Opposite" swaps the zero and nonzero results.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace OBDALIA.Chart.Common.Converters
{
    public class CountToVisibilityConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                int curCount = 0;
                bool isOpposite = false;
                // A failed parse leaves curCount at 0, so text such as "2.5" or "abc" is treated
                // as an empty count.
                int.TryParse(value.ToString(), out curCount);
                if (parameter != null)
                {
                    string result = parameter.ToString();
                    // Only the exact, case-sensitive text "Opposite" inverts; any other parameter
                    // is ignored.
                    switch (result)
                    {
                        case "Opposite":
                            isOpposite = true;
                            break;
                    }
                }
                if (curCount == 0)
                {
                    return isOpposite ? Visibility.Visible : Visibility.Collapsed;
                }
                return isOpposite ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                // A null value stays Collapsed even with Opposite.
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
