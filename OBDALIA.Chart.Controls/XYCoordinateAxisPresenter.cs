/*
 * Axis presenter for X/Y charts. It derives pixels per unit from the content's height and
 * MaxValue, sizes the label strips and padding in proportion to the scaled maximum, and fills
 * YLabels with evenly spaced values. A MaxValue change runs OnResetUI and then ResetYLabels, a
 * resize runs OnResetUI only, and a YLabelCount change runs ResetYLabels only. The label
 * collection is created once and edited in place.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Common;
using System.Windows.Media.Animation;

namespace OBDALIA.Chart.Controls
{
    [TemplatePart(Name = XYCoordinateAxisPresenter.LeftPanelName, Type = typeof(PillarItem))]
    [TemplatePart(Name = XYCoordinateAxisPresenter.YLabelsName, Type = typeof(ItemsControl))]
    [TemplatePart(Name = XYCoordinateAxisPresenter.BottomPanelName, Type = typeof(PillarItem))]
    [TemplatePart(Name = XYCoordinateAxisPresenter.XLabelsName, Type = typeof(ItemsControl))]
    public class XYCoordinateAxisPresenter : CoordinateAxisPresenter
    {
        /// <summary>
        /// These names must match the element names in the control template.
        /// </summary>
        private const string LeftPanelName = "PART_LEFT_PANEL";
        private const string YLabelsName = "PART_Y_LABELS";
        private const string BottomPanelName = "PART_BOTTOM_PANEL";
        private const string XLabelsName = "PART_X_LABELS";

        #region Public Property

        [System.ComponentModel.Category("TCChart")]
        public double XLabelHeight
        {
            get { return (double)GetValue(XLabelHeightProperty); }
            set { SetValue(XLabelHeightProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double YLabelWidth
        {
            get { return (double)GetValue(YLabelWidthProperty); }
            set { SetValue(YLabelWidthProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public ObservableCollection<string> XLabels
        {
            get { return (ObservableCollection<string>)GetValue(XLabelsProperty); }
            set { SetValue(XLabelsProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public ObservableCollection<string> YLabels
        {
            get { return (ObservableCollection<string>)GetValue(YLabelsProperty); }
            set { SetValue(YLabelsProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double XAxisPaddingHeight
        {
            get { return (double)GetValue(XAxisPaddingHeightProperty); }
            set { SetValue(XAxisPaddingHeightProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double YAxisPaddingWidth
        {
            get { return (double)GetValue(YAxisPaddingWidthProperty); }
            set { SetValue(YAxisPaddingWidthProperty, value); }
        }

        /// <summary>
        /// Set by ResetYLabels to one step past the last label.
        /// </summary>
        [System.ComponentModel.Category("TCChart")]
        public double YMaxValue
        {
            get { return (double)GetValue(YMaxValueProperty); }
            set { SetValue(YMaxValueProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public int YLabelCount
        {
            get { return (int)GetValue(YLabelCountProperty); }
            set { SetValue(YLabelCountProperty, value); }
        }
        #endregion

        #region Dependency Property

        public static readonly DependencyProperty XLabelHeightProperty =
            DependencyProperty.Register(
            "XLabelHeight",
            typeof(double),
            typeof(XYCoordinateAxisPresenter),
            new PropertyMetadata(35d));

        public static readonly DependencyProperty YLabelWidthProperty =
            DependencyProperty.Register(
            "YLabelWidth",
            typeof(double),
            typeof(XYCoordinateAxisPresenter),
            new PropertyMetadata(35d));

        public static readonly DependencyProperty XLabelsProperty =
            DependencyProperty.Register(
            "XLabels",
            typeof(ObservableCollection<string>),
            typeof(XYCoordinateAxisPresenter),
            new PropertyMetadata(null));

        public static readonly DependencyProperty YLabelsProperty =
            DependencyProperty.Register(
            "YLabels",
            typeof(ObservableCollection<string>),
            typeof(XYCoordinateAxisPresenter),
            new PropertyMetadata(null));

        public static readonly DependencyProperty XAxisPaddingHeightProperty =
           DependencyProperty.Register(
           "XAxisPaddingHeight",
           typeof(double),
           typeof(XYCoordinateAxisPresenter),
           new PropertyMetadata(35d));

        public static readonly DependencyProperty YAxisPaddingWidthProperty =
           DependencyProperty.Register(
           "YAxisPaddingWidth",
           typeof(double),
           typeof(XYCoordinateAxisPresenter),
           new PropertyMetadata(35d));

        public static readonly DependencyProperty YMaxValueProperty =
            DependencyProperty.Register(
            "YMaxValue",
            typeof(double),
            typeof(XYCoordinateAxisPresenter),
            new PropertyMetadata(0d));


        public static readonly DependencyProperty YLabelCountProperty =
         DependencyProperty.Register(
         "YLabelCount",
         typeof(int),
         typeof(XYCoordinateAxisPresenter),
         new PropertyMetadata(5, OnYLabelCountChanged));

        #endregion

        /// <summary>
        /// The Y labels and YMaxValue follow a new label count at once.
        /// </summary>
        private static void OnYLabelCountChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((XYCoordinateAxisPresenter)sender).ResetYLabels();
        }

        /// <summary>
        /// The divisor that makes the label strips one tenth of MaxValue × UnitPixel.
        /// </summary>
        private double HEIGHT_XLABELHEIGHT_RATE = 10;

        public XYCoordinateAxisPresenter()
        {
            this.DefaultStyleKey = typeof(XYCoordinateAxisPresenter);

            // ResetYLabels clears and refills this collection rather than replacing it, so it
            // needs a non-null collection.
            this.YLabels = new ObservableCollection<string>();
        }

        protected override void OnMaxValueChanged()
        {
            this.OnResetUI();
            this.ResetYLabels();
        }

        protected override void OnResetUI()
        {
          // If Content is not a FrameworkElement, UnitPixel keeps its previous value.
          FrameworkElement fe= this.Content as FrameworkElement;
          if (fe != null)
          {
              // Before the content has been laid out, its ActualHeight is 0, and that is the
              // height passed in.
              this.UnitPixel = ChartContentBase.GetUnitPixel(fe.ActualHeight, this.MaxValue);
          }
                
            // Example: MaxValue 100 and UnitPixel 2 give 200 / 10 = 20. That makes XLabelHeight
            // and YLabelWidth 20, and both paddings 10.
            double height = this.MaxValue * this.UnitPixel / HEIGHT_XLABELHEIGHT_RATE;
            this.XLabelHeight = height;
            this.XAxisPaddingHeight = height * 0.5;
            this.YLabelWidth = height;
            this.YAxisPaddingWidth = height * 0.5;
        }

        private void ResetYLabels()
        {
            // For an infinite or NaN maximum, the existing labels and YMaxValue stay unchanged.
            if (double.IsInfinity(this.MaxValue) || double.IsNaN(this.MaxValue))
            {
                return;
            }

            this.YLabels.Clear();

            // Example: MaxValue 100 and YLabelCount 5 give step 20, YMaxValue 120 and six labels
            // 0, 20, 40, 60, 80, 100.
            double step = this.MaxValue / this.YLabelCount;

            this.YMaxValue = step * (this.YLabelCount + 1);
            for (int i = 0; i < this.YLabelCount + 1; i++)
            {
                // Formatting uses the current culture. A step like 100/3 produces long decimal
                // strings.
                this.YLabels.Add((step * i).ToString());
            }
        }
    }
}
