/*
 * Places children into the cells counted by the base UniformGrid, but in reverse: from the
 * bottom-right cell leftward, then up one row. The counts come from the base measure pass, and
 * FirstColumn plays no part here.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// ReverseUniformGrid
    /// </summary>
    public class ReverseUniformGrid : UniformGrid
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            double childWidth = finalSize.Width / computedColumns;
            double childHeight = finalSize.Height / computedRows;
            double totalWidth = finalSize.Width;
            double totalHeight = finalSize.Height;

            Rect childRect = new Rect(
                totalWidth - childWidth,
                totalHeight - childHeight,
                childWidth,
                childHeight);

            foreach (UIElement element in this.Children)
            {
                element.Arrange(childRect);

                // A collapsed child still gets the current cell but does not move the cursor.
                if (element.Visibility != Visibility.Collapsed)
                {
                    childRect.X -= childWidth;
                    if (childRect.X < 0)
                    {
                        childRect.Y -= childRect.Height;
                        childRect.X = totalWidth - childWidth;
                    }
                }
            }

            if (IsFillLastSpace)
            {
                int totalCount = this.Children.Count;
                // 未超出窗体
                if (totalCount > 0 && childRect.X > 0 && childRect.Y > 0)
                {
                    // Example with Columns 3, Rows 2, size 300 by 200 and one child: the child is
                    // arranged at (200, 100), the cursor ends at X 100, Y 100, and the child is
                    // rearranged to (0, 0, 100, 100).
                    this.Children[totalCount - 1].Arrange(
                        new Rect(0, 0, childRect.X, childRect.Y));
                }
            }

            return finalSize; // Returns the final Arranged size
        }
    }
}
