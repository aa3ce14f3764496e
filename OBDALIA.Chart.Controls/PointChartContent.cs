/*
 * An XYChartContentBase that differs from its base only by using its own type as DefaultStyleKey,
 * so it gets its own themed style.
 */
using System.Windows;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Data;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 点线图
    /// </summary>
    public class PointChartContent : XYChartContentBase
    {
        public  PointChartContent(): base()
        {
            DefaultStyleKey = typeof(PointChartContent);
        }
    }
}
