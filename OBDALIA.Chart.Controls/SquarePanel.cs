/*
 * Measures each child in a square whose side is the smaller available dimension, then arranges
 * each child over the whole final rectangle at the origin.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    public class SquarePanel : Panel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach(UIElement child in Children)
            {
                child.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            double minlength = 0;
            // Width is used only when smaller and not near zero: 300×200 gives 200, and a width of
            // 0.005 falls back to the height.
            if (availableSize.Width < availableSize.Height && Math.Abs(availableSize.Width) >= 0.01)
            {
                minlength = availableSize.Width;
            }
            else
            {
                minlength = availableSize.Height;
            }

            // Double.Equals treats NaN as equal to NaN, unlike ==, so an infinite or NaN side
            // becomes 1.
            minlength = (minlength.Equals(double.PositiveInfinity) || minlength.Equals(double.NaN)) ? 1.0 : minlength;
            Size size = new Size(minlength, minlength);

            foreach (UIElement child in Children)
            {
                child.Measure(size);
            }

            return size;
        }
    }
}
