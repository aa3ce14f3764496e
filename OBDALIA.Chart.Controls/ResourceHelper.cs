/*
 * Looks up resources in this assembly's Themes/Generic.xaml by handing a fixed pack path and the
 * key to the common library's ResourceHelper.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// ResourceHelper
    /// </summary>
    public static class ResourceHelper
    {
        const string GENERIC_PATH = "/OBDALIA.Chart.Controls;Component/Themes/Generic.xaml";

        public static object GetResourceFromGeneric(object resourceKey)
        {
            return OBDALIA.Chart.Common.ResourceHelper.GetResourceFromGeneric(GENERIC_PATH, resourceKey);
        }
    }
}
