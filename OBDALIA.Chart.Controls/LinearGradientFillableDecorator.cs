/*
 * Builds the decorator's internal brushes from its Fill color through ColorHelper's linear
 * gradient helper: the fill comes from Fill itself, the stroke from Fill after OperateColor with
 * an offset of -100.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// LinearGradientFillableDecorator
    /// </summary>
    public class LinearGradientFillableDecorator : GradientFillableDecorator
    {
        #region Override Methods

        protected override void ResetInternalFill()
        {
            this.InternalFill = OBDALIA.Chart.Common.ColorHelper.GetLinearGradientBrush(Fill);
            this.InternalStroke = OBDALIA.Chart.Common.ColorHelper.GetLinearGradientBrush(
                OBDALIA.Chart.Common.ColorHelper.OperateColor(Fill, -100));
        }

        #endregion
    }
}
