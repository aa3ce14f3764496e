/*
 * Lays children out as consecutive angular segments. Arrange walks the children in order, giving
 * each polar item a StartAngle equal to the previous item's EndAngle, beginning at zero, and
 * arranges it over the whole panel. A ListBoxItem child is handled through the IPolarItem found
 * under it by the name SingleItemPresenter, and any other child throws. Measure passes the full
 * available size to every child.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Controls.Interfaces;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// PolarPanel
    /// </summary>
    public class PolarPanel : Panel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            OBDALIA.Chart.Common.Angle myStartAngle = new OBDALIA.Chart.Common.Angle(0);
            foreach (UIElement child in Children)
            {
                if (typeof(IPolarItem).IsInstanceOfType(child))
                {
                    IPolarItem polarItem = child as IPolarItem;
                    polarItem.StartAngle = myStartAngle;
                    myStartAngle = polarItem.EndAngle;
                    child.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
                }
                else if (typeof(ListBoxItem).IsInstanceOfType(child))
                {
                    // If the named element is missing or is not an IPolarItem, the container is
                    // left unarranged in this pass and the angle chain skips it.
                    IPolarItem polarItem = OBDALIA.Chart.Common.VisualTreeBaseHelper.GetChild(child, "SingleItemPresenter") as IPolarItem;
                    if (polarItem != null)
                    {
                        polarItem.StartAngle = myStartAngle;
                        myStartAngle = polarItem.EndAngle;
                        child.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
                    }
                }
                else
                {
                    throw new InvalidCastException("Child in PolarPanel should be an instance of IPolarItem.");
                }
            }
            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
            {
                child.Measure(availableSize);
            }
            return base.MeasureOverride(availableSize);
        }
    }
}
