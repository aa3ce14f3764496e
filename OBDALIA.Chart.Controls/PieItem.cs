/*
 * Draws one pie slice by clipping the control to a wedge. The arranged size gives the two radii,
 * ComputeAngle sets EndAngle from StartAngle, UnitPixel and Value, and ResetClipPoints turns both
 * angles into a polygon from the center through the bounding rectangle, then assigns it to Clip.
 * ArrangeOverride, Render2DUI and Render3DUI each run these two steps in that order, because the
 * clip reads EndAngle. The render methods differ only in stroke thickness: 2D takes it from the
 * Decorator that OnApplyTemplate creates, and 3D uses 0.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Controls.Interfaces;
using System.Windows.Shapes;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 饼图
    /// </summary>
    [TemplatePart(Name = "PART_MAIN_ELLIPSE_2D", Type = typeof(Ellipse))]
    [TemplatePart(Name = "PART_MAIN_ELLIPSE_3D", Type = typeof(Ellipse))]
    public class PieItem : _3DableGraphicItemBase, IPolarItem, IRatable
    {

        #region Dependency properties

        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register(
            "StartAngle",
            typeof(Angle),
            typeof(PieItem),
            new PropertyMetadata(null, OnUIPropertiesChanged));

        /// <summary>
        /// Written by ComputeAngle on every arrange and render, so a value set directly is replaced
        /// by StartAngle plus UnitPixel times Value.
        /// </summary>
        public static readonly DependencyProperty EndAngleProperty = DependencyProperty.Register(
            "EndAngle",
            typeof(Angle),
            typeof(PieItem),
            new PropertyMetadata(null));

        /// <summary>
        /// HorizontalR and VerticalR are half the arranged width and height; they serve both as the
        /// radii and as the center's coordinates inside the control.
        /// </summary>
        public static readonly DependencyProperty HorizontalRProperty = DependencyProperty.Register(
            "HorizontalR",
            typeof(double),
            typeof(PieItem),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty VerticalRProperty = DependencyProperty.Register(
            "VerticalR",
            typeof(double),
            typeof(PieItem),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register(
           "StartPoint",
           typeof(Point),
           typeof(PieItem),
           new PropertyMetadata(new Point()));

        public static readonly DependencyProperty EndPointProperty = DependencyProperty.Register(
            "EndPoint",
            typeof(Point),
            typeof(PieItem),
            new PropertyMetadata(new Point()));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
           "StrokeThickness",
           typeof(double),
           typeof(PieItem),
           new PropertyMetadata(0.0));

        #endregion

        #region Public properties

        [Category("TCChart")]
        public Angle StartAngle
        {
            get { return (Angle)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        [Category("TCChart")]
        public Angle EndAngle
        {
            get { return (Angle)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        [Category("OBDALIA")]
        public double HorizontalR //X轴半径
        {
            get { return (double)GetValue(HorizontalRProperty); }
            protected set { SetValue(HorizontalRProperty, value); }
        }

        [Category("OBDALIA")]
        public double VerticalR //Y轴半径
        {
            get { return (double)GetValue(VerticalRProperty); }
            protected set { SetValue(VerticalRProperty, value); }
        }

        [Category("OBDALIA")]
        public Point StartPoint //StartAngle对应与Elipse的坐标
        {
            get { return (Point)GetValue(StartPointProperty); }
            protected set { SetValue(StartPointProperty, value); }
        }

        [Category("OBDALIA")]
        public Point EndPoint //EndAngle对应与Elipse的坐标
        {
            get { return (Point)GetValue(EndPointProperty); }
            protected set { SetValue(EndPointProperty, value); }
        }

        [Category("TCChart")]
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        #endregion

        #region Public methods

        public PieItem()
        {
            DefaultStyleKey = typeof(PieItem);

            SetResetUIEventHandlers();
        }

        public override void OnApplyTemplate()
        {
            // The Decorator is replaced before base.OnApplyTemplate runs, and Render2DUI reads it,
            // so it must exist by the first 2D render.
            Initial2D3DVisual();

            base.OnApplyTemplate();
        }

        #endregion

        #region Protected methods

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Radii must be set first, since ResetClipPoints reads them for the corner and center
            // positions; a 200×100 arrange gives HorizontalR 100, VerticalR 50 and center (100,
            // 50).
            VerticalR = finalSize.Height / 2;
            HorizontalR = finalSize.Width / 2;

            ComputeAngle();

            ResetClipPoints();

            return base.ArrangeOverride(finalSize);
        }

        protected override void Render2DUI()
        {
            ComputeAngle();

            ResetClipPoints();

            StrokeThickness = Decorator.InternalStrokeThickness;
        }

        protected override void Render3DUI()
        {
            ComputeAngle();
            ResetClipPoints();
            StrokeThickness = 0; //3D无描边
        }

        #endregion

        #region Private methods

        private void Initial2D3DVisual()
        {
            Decorator = new SolidFillableDecorator();//填充规则

            Decorator.GraphicItem = this;//需要显示的图形
        }

        //计算Value对应的角度
        private void ComputeAngle()
        {
            // Sweep is UnitPixel times Value: UnitPixel 3.6 and Value 25 give 90, so StartAngle 30
            // yields EndAngle 120, summed through Angle's addition operator.
            Angle increaseAngle = new Angle(UnitPixel * Value);

            EndAngle = StartAngle + increaseAngle;
        }

        //计算Clip区域
        private void ResetClipPoints()//Clip区域
        {
            // Used only as a point list: PolyLine mirrors each point added to Points into its
            // Segment, which becomes the clip figure below.
            PolyLine wrap = new PolyLine();
            const double ZERO_COMPARE_PRECISION = 0.001;

            // With no angle yet (StartAngle defaults to null) the method returns here and Clip
            // keeps its previous value.
            if (null == StartAngle || null == EndAngle)
            {
                return;
            }

            //计算中间值
            double horiR = HorizontalR;
            double vertR = VerticalR;

            // Raw intersections of the start ray with a horizontal edge (x = VR / tan) and a
            // vertical edge (y = HR · tan), kept as magnitudes; at 0° tan is 0, x1 becomes
            // infinity and the clamp below turns it into HorizontalR.
            double k1 = Math.Tan(MathHelper.GetRadian(StartAngle.Value));
            double x1 = Math.Abs(VerticalR / k1);
            double y1 = Math.Abs(HorizontalR * k1);

            double k2 = Math.Tan(MathHelper.GetRadian(EndAngle.Value));
            double x2 = VerticalR / k2;
            double y2 = HorizontalR * k2;

            //计算符号
            double sign1 = (StartAngle.Value >= 90 && StartAngle.Value < 270) ? -1 : 1;
            // With sign1 above: x is negative for angles in [90, 270) and y from 180 up, so 120
            // gives (-, +) and 200 gives (-, -).
            double sign2 = (StartAngle.Value >= 180) ? -1 : 1;

            double sign3 = (EndAngle.Value >= 90 && EndAngle.Value < 270) ? -1 : 1;
            double sign4 = (EndAngle.Value >= 180) ? -1 : 1;

            //矫正异常数据
            x1 = Math.Abs(x1) > (HorizontalR - 1) ? sign1 * HorizontalR : sign1 * Math.Abs(x1);
            // With x1 above: a coordinate beyond the edge, less a 1-pixel margin, is clamped to it
            // with its sign. Circle of radius 100 at 30°: x1 = 173.2 becomes 100, y1 = 57.7 stays.
            y1 = Math.Abs(y1) > (VerticalR - 1) ? sign2 * VerticalR : sign2 * Math.Abs(y1);

            x2 = Math.Abs(x2) > (HorizontalR - 1) ? sign3 * HorizontalR : sign3 * Math.Abs(x2);
            y2 = Math.Abs(y2) > (VerticalR - 1) ? sign4 * VerticalR : sign4 * Math.Abs(y2);

            // A point on the top or bottom edge has x scaled by HR/VR, one on a side edge has y
            // scaled by VR/HR using the x just updated; equal radii make both factors 1.
            x1 = (Math.Abs(Math.Abs(y1) - VerticalR) < ZERO_COMPARE_PRECISION) ? x1 * HorizontalR / VerticalR : x1;
            y1 = (Math.Abs(Math.Abs(x1) - HorizontalR) < ZERO_COMPARE_PRECISION) ? y1 * VerticalR / HorizontalR : y1;
            x2 = (Math.Abs(Math.Abs(y2) - VerticalR) < ZERO_COMPARE_PRECISION) ? x2 * HorizontalR / VerticalR : x2;
            y2 = (Math.Abs(Math.Abs(x2) - HorizontalR) < ZERO_COMPARE_PRECISION) ? y2 * VerticalR / HorizontalR : y2;

            //设置属性
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);

            #region 外侧轮廓

            wrap.Points.Clear();


            // Offsets become element coordinates as (horiR + x, vertR - y), flipping y for screen
            // space; the 30° point lands at (200, 42.3) in a 200×200 control.
            wrap.Points.Add(new Point(horiR, vertR));

            wrap.Points.Add(new Point(horiR + x1, vertR - y1));

            // Corners are added counter-clockwise from the start's edge to the end's: top-right,
            // top-left, bottom-left, bottom-right. This branch handles an end on the top or bottom
            // edge.
            if (Math.Abs(Math.Abs(y2) - VerticalR) < ZERO_COMPARE_PRECISION)
            {
                // End on the top edge: only a start on the right edge needs the top-right corner
                // between them.
                if (y2 > 0)
                {
                    if (x1 > 0 && Math.Abs(Math.Abs(x1) - HorizontalR) < ZERO_COMPARE_PRECISION)
                    {
                        wrap.Points.Add(new Point(horiR + HorizontalR, vertR - VerticalR));
                    }
                }
                else
                {
                    // End on the bottom edge: a start on the right adds top-right, top-left,
                    // bottom-left; on the top, the last two; on the left, bottom-left; on the
                    // bottom, none.
                    if (!(y1 < 0 && Math.Abs(Math.Abs(y1) - VerticalR) < ZERO_COMPARE_PRECISION))
                    {
                        if (!(x1 < 0 && Math.Abs(Math.Abs(x1) - HorizontalR) < ZERO_COMPARE_PRECISION))
                        {
                            if (!(y1 > 0 && Math.Abs(Math.Abs(y1) - VerticalR) < ZERO_COMPARE_PRECISION))
                            {
                                wrap.Points.Add(new Point(horiR + HorizontalR, vertR - VerticalR));
                            }

                            wrap.Points.Add(new Point(horiR - HorizontalR, vertR - VerticalR));
                        }

                        wrap.Points.Add(new Point(horiR - HorizontalR, vertR + VerticalR));
                    }
                }
            }
            else
            {
                if (x2 > 0)
                {
                    // End on the lower right edge: unless the start is there too, corners run
                    // round to bottom-right. Circle from 10° to 350°: start (100, 17.6), end (100,
                    // -17.6), all four corners.
                    if (y2 <= 0)
                    {
                        if (!(x1 > 0 && Math.Abs(Math.Abs(x1) - HorizontalR) < ZERO_COMPARE_PRECISION && y1 < 0))
                        {
                            if (!(y1 < 0 && Math.Abs(Math.Abs(y1) - VerticalR) < ZERO_COMPARE_PRECISION))
                            {
                                if (!(x1 < 0 && Math.Abs(Math.Abs(x1) - HorizontalR) < ZERO_COMPARE_PRECISION))
                                {
                                    if (!(y1 > 0 && Math.Abs(Math.Abs(y1) - VerticalR) < ZERO_COMPARE_PRECISION))
                                    {
                                        wrap.Points.Add(new Point(horiR + HorizontalR, vertR - VerticalR));
                                    }

                                    wrap.Points.Add(new Point(horiR - HorizontalR, vertR - VerticalR));
                                }

                                wrap.Points.Add(new Point(horiR - HorizontalR, vertR + VerticalR));
                            }

                            wrap.Points.Add(new Point(horiR + HorizontalR, vertR + VerticalR));
                        }
                    }
                }
                else
                {
                    // End on the left edge: a start on the right edge adds top-right and top-left,
                    // one on the top edge adds top-left, one on the left edge adds none.
                    if (!(x1 < 0 && Math.Abs(Math.Abs(x1) - HorizontalR) < ZERO_COMPARE_PRECISION))
                    {
                        if (!(y1 > 0 && Math.Abs(Math.Abs(y1) - VerticalR) < ZERO_COMPARE_PRECISION))
                        {
                            wrap.Points.Add(new Point(horiR + HorizontalR, vertR - VerticalR));
                        }

                        wrap.Points.Add(new Point(horiR - HorizontalR, vertR - VerticalR));
                    }
                }
            }

            wrap.Points.Add(new Point(horiR + x2, vertR - y2));
            wrap.Points.Add(new Point(horiR, vertR));

            #endregion

            PathFigure figure = new PathFigure();
            figure.Segments.Add(wrap.Segment);

            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);

            Clip = null;
            Clip = geometry;
        }

        #endregion
    }
}
