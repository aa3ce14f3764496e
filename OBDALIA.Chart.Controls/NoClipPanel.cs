/*
 * Stacks every child over the whole panel: each is measured with the full available size and
 * arranged at the origin with the full final size. The panel's own measure result comes from the
 * base Panel, which yields zero size.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// NoClipPanel
    /// </summary>
    public class NoClipPanel : Panel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The cast in this loop requires each child to be a FrameworkElement; any other
            // UIElement throws InvalidCastException.
            foreach (FrameworkElement child in Children)
            {
                child.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            }
            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (FrameworkElement child in Children)
            {
                child.Measure(availableSize);
            }
            return base.MeasureOverride(availableSize);
        }
    }
}
