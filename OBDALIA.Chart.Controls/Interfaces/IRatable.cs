/*
 * Settable UnitPixel factor; PieItem turns Value times UnitPixel into its angle.
 */
using OBDALIA.Chart.Common;

namespace OBDALIA.Chart.Controls.Interfaces
{
    public interface IRatable
    {
        double UnitPixel { get; set; }
    }
}
