/*
 * Adds no behavior to the XY content base; setting DefaultStyleKey to its own type makes WPF use
 * the theme style keyed by PillarChartContent, so only its look sets it apart.
 */
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Data;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Common.Interfaces;
using OBDALIA.Chart.Data.Interfaces;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// PillarChartContent
    /// </summary>
    public class PillarChartContent : XYChartContentBase
    {
        #region Constructors

        public PillarChartContent()
        {
            this.DefaultStyleKey = typeof(PillarChartContent);
        }

        #endregion
    }
}
