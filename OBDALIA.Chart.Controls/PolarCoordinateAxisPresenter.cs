/*
 * Axis presenter for polar charts that only selects its own default style. Both hooks are empty,
 * so MaxValue changes and resizes have no effect in code.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    public class PolarCoordinateAxisPresenter : CoordinateAxisPresenter
    {
        public PolarCoordinateAxisPresenter()
        {
            this.DefaultStyleKey = typeof(PolarCoordinateAxisPresenter);
        }

        protected override void OnMaxValueChanged()
        {
          
        }

        protected override void OnResetUI()
        {

        }
    }
}
