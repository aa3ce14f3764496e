/*
 * Contract for a read-write flag choosing whether an item draws in 3D.
 */
namespace OBDALIA.Chart.Controls.Interfaces
{
    public interface I3Dable
    {
        bool Is3D { get; set; }
    }
}
