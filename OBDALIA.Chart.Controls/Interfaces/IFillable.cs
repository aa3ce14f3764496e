/*
 * Exposes a settable fill color and two read-only brushes, InternalFill and InternalStroke, for
 * drawing.
 */
using System.Windows.Media;

namespace OBDALIA.Chart.Controls.Interfaces
{
    public interface IFillable
    {
        Color Fill
        {
            get;
            set;
        }

        Brush InternalFill
        {
            get;
        }

        Brush InternalStroke
        {
            get;
        }
    }
}
