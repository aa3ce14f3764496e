/*
 * A bar-shaped item drawn from three template rectangles: a front face, a top face and a right
 * face. On every arrange pass with a non-NaN Value, the side depth is computed from the arranged
 * size and DeepRate. The top face's depth, width and offset are then derived from it and exposed
 * as properties for the template to use. The base class's 2D and 3D render hooks set the stroke
 * and the side fill. The decorator that supplies 2D stroke thickness is created when the template
 * is applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Controls.Interfaces;

namespace OBDALIA.Chart.Controls
{
    [TemplatePart(Name = PillarItem.TopRectName, Type = typeof(Rectangle))]
    [TemplatePart(Name = PillarItem.MainRectName, Type = typeof(Rectangle))]
    [TemplatePart(Name = PillarItem.RightRectName, Type = typeof(Rectangle))]
    public class PillarItem : HeightValueItemBase
    {
        /// <summary>
        /// These names must match the element names in the control template.
        /// </summary>
        private const string TopRectName = "PART_TOP_RECT";
        private const string MainRectName = "PART_MAIN_RECT";
        private const string RightRectName = "PART_RIGHT_RECT";

        #region Public Property

        [System.ComponentModel.Category("TCChart")]
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public Thickness TopLocation
        {
            get { return (Thickness)GetValue(TopLocationProperty); }
            set { SetValue(TopLocationProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double TopWidth
        {
            get { return (double)GetValue(TopWidthProperty); }
            set { SetValue(TopWidthProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double TopDeep
        {
            get { return (double)GetValue(TopDeepProperty); }
            set { SetValue(TopDeepProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double RightDeep
        {
            get { return (double)GetValue(RightDeepProperty); }
            set { SetValue(RightDeepProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public Brush RightFill
        {
            get { return (Brush)GetValue(RightFillProperty); }
            set { SetValue(RightFillProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double DeepRate
        {
            get { return (double)GetValue(DeepRateProperty); }
            set { SetValue(DeepRateProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public Orientation DeepRateBaseDirection
        {
            get { return (Orientation)GetValue(DeepRateBaseDirectionProperty); }
            set { SetValue(DeepRateBaseDirectionProperty, value); }
        }

        #endregion

        #region Dependency Property

        public static readonly DependencyProperty StrokeThicknessProperty =
           DependencyProperty.Register(
           "StrokeThickness",
           typeof(double),
           typeof(PillarItem),
           new PropertyMetadata(0d));

        public static readonly DependencyProperty TopLocationProperty =
            DependencyProperty.Register(
            "TopLocation",
            typeof(Thickness),
            typeof(PillarItem),
            new PropertyMetadata(new Thickness()));

        public static readonly DependencyProperty TopWidthProperty =
            DependencyProperty.Register(
            "TopWidth",
            typeof(double),
            typeof(PillarItem),
            new PropertyMetadata(0d));

        public static readonly DependencyProperty TopDeepProperty =
            DependencyProperty.Register(
            "TopDeep",
            typeof(double),
            typeof(PillarItem),
            new PropertyMetadata(0d));

        public static readonly DependencyProperty RightDeepProperty =
            DependencyProperty.Register(
            "RightDeep",
            typeof(double),
            typeof(PillarItem),
            new PropertyMetadata(0d));

        public static readonly DependencyProperty RightFillProperty =
            DependencyProperty.Register(
            "RightFill",
            typeof(Brush),
            typeof(PillarItem),
            new PropertyMetadata(null));


        /// <summary>
        /// The fraction of the width or height used as the side depth. Any value of 0.1 or less is
        /// replaced by a fixed depth of 13 pixels.
        /// </summary>
        public static readonly DependencyProperty DeepRateProperty =
          DependencyProperty.Register(
          "DeepRate",
          typeof(double),
          typeof(PillarItem),
          new PropertyMetadata(0.3d));

        /// <summary>
        /// Chooses whether DeepRate scales with the arranged width (Horizontal) or the arranged
        /// height (Vertical).
        /// </summary>
        public static readonly DependencyProperty DeepRateBaseDirectionProperty =
            DependencyProperty.Register(
            "DeepRateBaseDirection",
            typeof(Orientation),
            typeof(PillarItem),
            new PropertyMetadata(Orientation.Horizontal));
        #endregion

        public PillarItem()
        {
            // Selects the default style keyed by this type, which supplies the PART_ rectangles.
            this.DefaultStyleKey = typeof(PillarItem);

            this.SetResetUIEventHandlers();
        }

        public override void OnApplyTemplate()
        {
            // The decorator is created before base.OnApplyTemplate runs, so it already exists
            // during the base template handling. It is replaced each time the template is applied.
            this.Initial2D3DVisual();
            base.OnApplyTemplate();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // With a NaN Value, the depth properties are left as they were and only the base
            // arrange runs.
            if (!double.IsNaN(this.Value))
            {
                switch (this.DeepRateBaseDirection)
                {
                    case Orientation.Horizontal:
                        // Example: width 40 and DeepRate 0.3 give RightDeep 12. DeepRate 0.05
                        // gives 13 whatever the width.
                        this.RightDeep = this.DeepRate <= 0.1 ? 13 : finalSize.Width * this.DeepRate;
                        break;

                    case Orientation.Vertical:

                        this.RightDeep = this.DeepRate <= 0.1 ? 13 : finalSize.Height * this.DeepRate;
                        break;
                }

                // TopDeep is RightDeep times tan 30°, so a RightDeep of 12 gives about 6.93.
                this.TopDeep = this.RightDeep / Math.Sqrt(3);
                this.TopWidth = finalSize.Width;
                // The left margin shifts the top face right by the side depth, and the negative
                // top margin lifts it above the item's own box.
                this.TopLocation = new System.Windows.Thickness(this.RightDeep, -this.TopDeep, 0, 0);

            }
            return base.ArrangeOverride(finalSize);
        }

        protected override void Render2DUI()
        {
            // In 2D the stroke comes from the decorator, which is only set once the template has
            // been applied.
            this.StrokeThickness = this.Decorator.InternalStrokeThickness;
        }

        protected override void Render3DUI()
        {
            // The 3D look drops the outline and gives the right face a gradient brush made from
            // Fill.
            this.StrokeThickness = 0;

            this.RightFill = ColorHelper.GetLinearGradientBrush(this.Fill, new Point(1, 0), new Point(-2, 0));
        }

        private void Initial2D3DVisual()
        {
            this.Decorator = new LinearGradientFillableDecorator();
            // The decorator keeps a back-reference to this item.
            this.Decorator.GraphicItem = this;
        }
    }
}
