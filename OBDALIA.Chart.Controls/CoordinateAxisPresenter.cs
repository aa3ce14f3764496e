/*
 * Abstract base for chart axis presenters. It holds the maximum value, the series labels, the 3D
 * flag and the pixels per unit as dependency properties. A change to MaxValue is sent to the
 * abstract OnMaxValueChanged. Once the template is applied, every size change calls the abstract
 * OnResetUI. Subclasses supply both hooks and decide what each one redraws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OBDALIA.Chart.Common;

namespace OBDALIA.Chart.Controls
{
    public abstract class CoordinateAxisPresenter : ContentControl
    {
        #region Public Property

        [System.ComponentModel.Category("TCChart")]
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public ObservableDictionary<string, Brush> SeriesLabels
        {
            get { return (ObservableDictionary<string, Brush>)GetValue(SeriesLabelsProperty); }
            set { SetValue(SeriesLabelsProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public bool Is3D
        {
            get { return (bool)GetValue(Is3DProperty); }
            set { SetValue(Is3DProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double UnitPixel
        {
            get { return (double)GetValue(UnitPixelProperty); }
            set { SetValue(UnitPixelProperty, value); }
        }

        #endregion

        #region Dependency Property

        /// <summary>
        /// The default is 0. Any change, whether set directly, by a binding or by a style, goes
        /// through OnUIDataChanged to the subclass hook.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register(
            "MaxValue",
            typeof(double),
            typeof(CoordinateAxisPresenter),
            new PropertyMetadata(0d, OnUIDataChanged));

        /// <summary>
        /// This property has no change callback, so assigning a new dictionary redraws nothing by
        /// itself. The same holds for Is3D and UnitPixel below.
        /// </summary>
        public static readonly DependencyProperty SeriesLabelsProperty =
            DependencyProperty.Register(
            "SeriesLabels",
            typeof(ObservableDictionary<string, Brush>),
            typeof(CoordinateAxisPresenter),
            new PropertyMetadata(null));

        public static readonly DependencyProperty Is3DProperty =
            DependencyProperty.Register(
            "Is3D",
            typeof(bool),
            typeof(CoordinateAxisPresenter),
            new PropertyMetadata(true));

        public static readonly DependencyProperty UnitPixelProperty =
            DependencyProperty.Register(
            "UnitPixel",
            typeof(double),
            typeof(CoordinateAxisPresenter),
            new PropertyMetadata(2d));

        #endregion

        private static void OnUIDataChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // The as-cast makes the callback do nothing for any other sender type.
            CoordinateAxisPresenter cap = sender as CoordinateAxisPresenter;
            if (cap != null)
            {
                cap.OnMaxValueChanged();
            }
        }

        /// <summary>
        /// Runs after each MaxValue change, on the instance that changed.
        /// </summary>
        protected abstract void OnMaxValueChanged();

        /// <summary>
        /// Subscribed in OnApplyTemplate, so resizes before the first template application do not
        /// reach OnResetUI.
        /// </summary>
        private void OnSizeChanged(object sender, System.EventArgs args)
        {
            this.OnResetUI();
        }

        protected abstract void OnResetUI();

        public override void OnApplyTemplate()
        {
            // Removing the handler before adding it leaves exactly one subscription when the
            // template is applied more than once. Without this, each reapplication would add
            // another handler, and OnResetUI would run several times per resize.
            this.SizeChanged -= new System.Windows.SizeChangedEventHandler(this.OnSizeChanged);
            this.SizeChanged += new System.Windows.SizeChangedEventHandler(this.OnSizeChanged);

            base.OnApplyTemplate();
        }
    }


}
