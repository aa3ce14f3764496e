/*
 * Builds radial gradient brushes from the Fill color: ResetInternalFill sets InternalFill and sets
 * InternalStroke from Fill shifted by ColorHelper.OperateColor with -100.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OBDALIA.Chart.Common;

namespace OBDALIA.Chart.Controls
{
    public class RadialGradientFillableDecorator : GradientFillableDecorator
    {
        /// <summary>
        /// Fixed at construction: true makes the fill run from white at the center (0.5, 0.5) to
        /// Fill; the parameterless constructor leaves it false.
        /// </summary>
        private bool isHighLightInCenter = false;

        public RadialGradientFillableDecorator()
        {

        }

        public RadialGradientFillableDecorator(bool isHighLightInCenter)
        {
            this.isHighLightInCenter = isHighLightInCenter;
        }

        #region Protected methods

        protected override void ResetInternalFill()
        {
            if (isHighLightInCenter)
            {
                InternalFill = ColorHelper.GetRadialGradientBrush(Colors.White,Fill, new Point(0.5, 0.5));
            }
            else
            {
                InternalFill = ColorHelper.GetRadialGradientBrush(Fill);
            }

            InternalStroke = ColorHelper.GetRadialGradientBrush(ColorHelper.OperateColor(Fill, -100));
        }

        #endregion

    }
}
