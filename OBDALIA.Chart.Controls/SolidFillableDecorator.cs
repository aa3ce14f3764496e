/*
 * Builds the decorator's internal brushes as solid colors: the fill is Fill itself, and the stroke
 * is Fill after ColorHelper.OperateColor with an offset of -100.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// SolidFillableDecorator
    /// </summary>
    public class SolidFillableDecorator : FillableDecorator
    {
        #region Override Methods

        protected override void ResetInternalFill()
        {
            this.InternalFill = new SolidColorBrush(Fill);
            this.InternalStroke = new SolidColorBrush(OBDALIA.Chart.Common.ColorHelper.OperateColor(Fill, -100));
        }

        #endregion
    }
}
