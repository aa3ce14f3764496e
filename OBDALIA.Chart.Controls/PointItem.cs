/*
 * Draws one chart point with a radial gradient decorator: its height follows Value times UnitPixel
 * from the base class, its diameter is a third of the arranged width, and it is shifted up by half
 * that diameter. On each re-render the 3D flag picks the look: in 2D the outline uses the
 * decorator's stroke thickness and the fill is forced solid, in 3D the outline is dropped and the
 * gradient returns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 表示点项。
    /// </summary>
    [TemplatePart(Name = "PART_MAIN_ELLIPSE", Type = typeof(System.Windows.Shapes.Rectangle))]
	public class PointItem : HeightValueItemBase
	{
		#region constructors.

		/// <summary>
		/// 初始化一个 PointItem 的新实例。
		/// </summary>
		public PointItem()
			: base()
		{
			this.DefaultStyleKey = typeof(PointItem);
			// Any size change re-runs ResetUI once the template has been applied.
			this.SetResetUIEventHandlers();
			// Created here because ArrangeOverride writes to it and would fail on null.
			this.PointLocation = new TranslateTransform();
		}
		#endregion constructors.

		#region dependency properties.
		/// <summary>
		/// 获取或设置 直径 的DependencyProperty。
		/// </summary>
		public static readonly DependencyProperty DiameterProperty =
			DependencyProperty.Register("Diameter", typeof(double), typeof(PointItem),
			new PropertyMetadata((double)0));

		/// <summary>
		/// 获取或设置 点定位 的DependencyProperty。
		/// </summary>
		public static readonly DependencyProperty PointLocationProperty =
			DependencyProperty.Register("PointLocation", typeof(TranslateTransform), typeof(PointItem),
			new PropertyMetadata(null));

		/// <summary>
		/// 获取或设置 笔划粗度 的DependencyProperty。
		/// </summary>
		public static readonly DependencyProperty StrokeThicknessProperty =
			DependencyProperty.Register("StrokeThickness", typeof(double), typeof(PointItem),
			new PropertyMetadata((double)0));
		#endregion dependency properties.

		#region public properties.

		/// <summary>
		/// 获取或设置点的直径。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public double Diameter
		{
			get { return (double)GetValue(DiameterProperty); }
			set { SetValue(DiameterProperty, value); }
		}

		/// <summary>
		/// 获取或设置点的定位信息。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public TranslateTransform PointLocation
		{
			get { return (TranslateTransform)GetValue(PointLocationProperty); }
			set { SetValue(PointLocationProperty, value); }
		}

		/// <summary>
		/// 获取或设置笔划粗度。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public double StrokeThickness
		{
			get { return (double)GetValue(StrokeThicknessProperty); }
			set { SetValue(StrokeThicknessProperty, value); }
		}
		#endregion public properties.

		#region overrides.
		/// <summary>
		/// 初始化2D和3D。
		/// </summary>
		public override void OnApplyTemplate()
		{
			// The decorator must exist before the base call, which marks the template applied and
			// runs ResetUI, where Render2DUI or Render3DUI use Decorator without a null check.
			this.Initial2D3DVisual();
			base.OnApplyTemplate();
		}

		/// <summary>
		/// ArrangeOverride。
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// Example: width 30 gives diameter 10 and Y -5.
			this.Diameter = finalSize.Width / 3;
			this.PointLocation.Y = -this.Diameter / 2;
			return base.ArrangeOverride(finalSize);
		}
		#endregion overrides.

		#region methods.

        protected override void Render2DUI()
        {
            // Runs after the base ResetUI, so the thickness read here is the one just set from
            // UnitPixel.
            this.StrokeThickness = this.Decorator.InternalStrokeThickness;
			(this.Decorator as GradientFillableDecorator).IsForcedToSolid = true;
		}

        protected override void Render3DUI()
        {
            this.StrokeThickness = 0;
			(this.Decorator as GradientFillableDecorator).IsForcedToSolid = false;
		}

		/// <summary>
		/// 初始化2D和3D的界面。
		/// </summary>
		private void Initial2D3DVisual()
		{
			// Each template application gets a new decorator, which starts with IsForcedToSolid
			// false.
			this.Decorator = new RadialGradientFillableDecorator();
			this.Decorator.GraphicItem = this;
		}
		#endregion methods.
	}
}
