/*
 * A rated item that also spans a start and an end angle.
 */
using OBDALIA.Chart.Common;

namespace OBDALIA.Chart.Controls.Interfaces
{
    public interface IPolarItem : IRatable
    {
        Angle StartAngle { get; set; }
        Angle EndAngle { get; set; }
    }
}
