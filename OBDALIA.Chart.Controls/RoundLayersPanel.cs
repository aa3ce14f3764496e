/*
 * A panel that nests its children as centred rectangles. Child i gets (i+1)/count of the width and
 * height, and each child has a higher z-index than every child after it. As a result, smaller
 * children draw in front of larger ones.
 */
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Common;

namespace OBDALIA.Chart.Controls
{
    public class RoundLayersPanel : Panel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            int count = this.Children.Count;

            double singleWidth = finalSize.Width / count;
            double singleHeight = finalSize.Height / count;

            for (int i = 0; i < count; i++)
            {
                int pre = count - 1 - i;
                int v = i + 1;

                var item = this.Children[i];

                // Example: 3 children and width 90. Child 0 gets width 30 at x=30, child 1 gets
                // width 60 at x=15, and child 2 gets width 90 at x=0.
                item.Arrange(new Rect(pre * singleWidth / 2, pre * singleHeight / 2, singleWidth * v , singleHeight * v ));

                Canvas.SetZIndex(item, count - i);
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement element in this.Children)
            {
                element.Measure(availableSize);
            }

            // The base measure returns a zero size, so the panel relies on the size it is given
            // rather than one computed from its children.
            return base.MeasureOverride(availableSize);
        }
    }
}
