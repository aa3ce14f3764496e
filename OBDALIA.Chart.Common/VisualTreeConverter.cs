/*
 * Binding converter that maps an element to an ancestor: its immediate visual parent when no
 * parameter is given, otherwise the nearest ancestor whose type name matches the parameter, found
 * through VisualTreeBaseHelper.GetParent.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace OBDALIA.Chart.Common
{
    public class VisualTreeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var host = value as FrameworkElement;
            var parentName = parameter as string;
            if (string.IsNullOrEmpty(parentName))
            {
                if (host != null)
                {
                    // This branch returns the raw DependencyObject parent, which need not be a
                    // UIElement.
                    return VisualTreeHelper.GetParent(host);
                }
                return null;
            }
            else
            {
                // Like the branch above, a value that is not a FrameworkElement has no parent.
                return host != null ? VisualTreeBaseHelper.GetParent(host, parentName) : null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
