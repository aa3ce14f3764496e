/*
 * A CoordinateContentBase whose only addition is setting DefaultStyleKey to its own type, so WPF
 * applies the theme style keyed to PolarCoordinateContent.
 */
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Controls.Interfaces;
using OBDALIA.Chart.Data;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 极坐标图容器
    /// </summary>
    public class PolarCoordinateContent : CoordinateContentBase
    {
        public PolarCoordinateContent()
        {
            DefaultStyleKey = typeof(PolarCoordinateContent);
        }
    }
}
