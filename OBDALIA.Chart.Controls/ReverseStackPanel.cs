/*
 * A panel that stacks its children from the far edge. In vertical mode the first child sits at the
 * bottom; in horizontal mode it sits at the right. Each later child is placed before the previous
 * one. Measure adds up the desired sizes along the stacking axis. Arrange walks back from the end
 * of the final size using those desired sizes. An orientation change invalidates the measure.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    public class ReverseStackPanel : Panel
    {
        #region Public Property

        [System.ComponentModel.Category("TCChart")]
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        #endregion

        #region Dependency Property

        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(
            "Orientation",
            typeof(Orientation),
            typeof(ReverseStackPanel),
            new PropertyMetadata(Orientation.Horizontal, OnOrientationPropertyChanged));

        #endregion

        private static void OnOrientationPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ReverseStackPanel rsp = sender as ReverseStackPanel;
            if (rsp != null)
            {
                // The measure now depends on the orientation, and nothing else invalidates it.
                rsp.InvalidateMeasure();
                // Forces the layout pass to run at once rather than waiting for the next scheduled
                // pass.
                rsp.UpdateLayout();
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            switch (this.Orientation)
            {
                case Orientation.Vertical:

                    // Example: height 100 and children of height 30 and 20. The first is placed at
                    // y=70 and the second at y=50, leaving 0..50 empty. If the children are taller
                    // than the panel, yLocation goes negative and they extend above the panel's
                    // top.
                    double yLocation = finalSize.Height;
                    foreach (UIElement element in this.Children)
                    {
                        yLocation -= element.DesiredSize.Height;
                        // Each child gets the full cross-axis size, whatever its desired width.
                        element.Arrange(new Rect(0, yLocation, finalSize.Width, element.DesiredSize.Height));
                    }

                    break;

                case Orientation.Horizontal:

                    double xLocation = finalSize.Width;
                    foreach (UIElement element in this.Children)
                    {
                        xLocation -= element.DesiredSize.Width;
                        element.Arrange(new Rect(xLocation, 0, element.DesiredSize.Width, finalSize.Height));
                    }

                    break;
            }

            // The base arrange returns finalSize, so the panel takes up all the space it was
            // given.
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Every child is measured against the whole available size, so DesiredSize along the
        /// stacking axis is what that child wants unconstrained by its siblings. The panel asks
        /// for the children's total along the stacking axis and the largest child across it.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size desiredSize = new Size();
            foreach (UIElement element in this.Children)
            {
                element.Measure(availableSize);
                if (this.Orientation == Orientation.Vertical)
                {
                    desiredSize.Width = Math.Max(desiredSize.Width, element.DesiredSize.Width);
                    desiredSize.Height += element.DesiredSize.Height;
                }
                else
                {
                    desiredSize.Width += element.DesiredSize.Width;
                    desiredSize.Height = Math.Max(desiredSize.Height, element.DesiredSize.Height);
                }
            }
             
            // An empty panel asks for 0 by 0.
            return desiredSize;
        }

    }
}
