/*
 * Lays out labels by placing every child at its top-left corner at the child's desired size, and
 * asks for the size of its largest child. When AvoidRect changes and fits inside the panel's
 * current desired size, the panel works out the free margins above, left of, right of and below
 * that rectangle and marks it valid; otherwise it marks it invalid.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls.Container
{
    /// <summary>
    /// 表示标题的一个面板。
    /// </summary>
	public class LabelsPanel : Panel
	{
        /// <summary>
        /// 获取或设置避免区。
        /// 当此属性发生更改时意味着改变了图表的显示区，
        /// 可能是原本看不到的区域，意味着存在着比图表占用区域更大的区域可以用于安排自己。
        /// </summary>
        [System.ComponentModel.Category("OBDALIA")]
        public Rect AvoidRect
        {
            get { return (Rect)GetValue(AvoidRectProperty); }
            set { SetValue(AvoidRectProperty, value); }
        }

        public static readonly DependencyProperty AvoidRectProperty =
            DependencyProperty.Register("AvoidRect", typeof(Rect), typeof(LabelsPanel),
            new PropertyMetadata(new Rect(), OnAvoidRectPropertyChanged));

		/// <summary>
		/// Runs only when AvoidRect actually changes, and reads DesiredSize as the last measure
		/// left it; a later measure does not redo the margins.
		/// </summary>
		private static void OnAvoidRectPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			LabelsPanel panel = sender as LabelsPanel;
			if (panel != null)
			{
				Rect avoidRect = panel.AvoidRect;

				// Example: DesiredSize 300x200 and AvoidRect at (20,10) sized 250x150 fit, giving
				// top 10 (the smaller of Top and 200-150), left 20, right 50-20=30 and bottom
				// 200-150-10=40.
				if (avoidRect.Height <= panel.DesiredSize.Height
						&& avoidRect.Width <= panel.DesiredSize.Width)
				{
					// 使用 this.DesiredSize - this.AvoidRect 作为顶、左、右、下的预留空间。
					// 顶部：
					panel.topSpaceHeight = 
						(panel.DesiredSize.Height - avoidRect.Height) > avoidRect.Top
						? avoidRect.Top : panel.DesiredSize.Height - avoidRect.Height;
					// 左部：
					panel.leftSpaceWidth =
						(panel.DesiredSize.Width - avoidRect.Width) > avoidRect.Left
						? avoidRect.Left : (panel.DesiredSize.Width - avoidRect.Width);
					// 右部：
					panel.rightSpaceWidth = ((panel.DesiredSize.Width - avoidRect.Width) > panel.leftSpaceWidth) 
						? (panel.DesiredSize.Width - avoidRect.Width - panel.leftSpaceWidth) : 0;
					// 底部；
					panel.bottomSpaceHeight = 
						panel.DesiredSize.Height - avoidRect.Height - avoidRect.Top > 0
						? panel.DesiredSize.Height - avoidRect.Height - avoidRect.Top : 0;
					
					// avoidRect 有效设置为真。
					panel.isAvoidRectValid = true;
				}
				else
				{
					// avoidRect 有效设置为伪。
					panel.isAvoidRectValid = false;
				}
			}
		}

        /// <summary>
        /// The four margins stay NaN until an AvoidRect that fits has been set.
        /// </summary>
        private double topSpaceHeight = double.NaN;
        private double leftSpaceWidth = double.NaN;
        private double rightSpaceWidth = double.NaN;
        private double bottomSpaceHeight = double.NaN;
        private bool isAvoidRectValid = false;

		/// <summary>
		/// Whichever way isAvoidRectValid is set, each child goes to the origin at its measured
		/// size, so children overlap.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			if (this.isAvoidRectValid)
			{
				foreach (UIElement element in this.Children)
				{
					element.Arrange(new Rect(0, 0, element.DesiredSize.Width, element.DesiredSize.Height));
				}
			}
			else
			{
				foreach (UIElement element in this.Children)
				{
					element.Arrange(new Rect(0, 0, element.DesiredSize.Width, element.DesiredSize.Height));
				}
			}
			// The base result is finalSize, so the panel takes all the room it is given.
			return base.ArrangeOverride(finalSize);
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			Size desiredSize = new Size();
			foreach (UIElement element in this.Children)
			{
				// Each child is measured with the full available size. Every child is arranged at
				// the origin, so the panel asks for the largest child's size.
				element.Measure(availableSize);
				desiredSize.Width = System.Math.Max(desiredSize.Width, element.DesiredSize.Width);
				desiredSize.Height = System.Math.Max(desiredSize.Height, element.DesiredSize.Height);
			}
			return desiredSize;
		}
	}
}
