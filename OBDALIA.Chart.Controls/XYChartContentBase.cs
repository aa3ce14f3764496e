/*
 * Gives XY chart content a superposed switch. A change to IsSuperposed reruns ComputeMaxValue,
 * which copies the flag to every series in SeriesDatas as IsSumSubItems and then runs the
 * inherited max-value computation.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// XYChartContentBase
    /// </summary>
    public class XYChartContentBase : ChartContentBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the IsSuperposed property.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public bool IsSuperposed
        {
            get { return (bool)GetValue(IsSuperposedProperty); }
            set { SetValue(IsSuperposedProperty, value); }
        }
        private static void OnIsSuperposedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            XYChartContentBase chartContent = sender as XYChartContentBase;
            if (chartContent != null)
            {
                chartContent.ComputeMaxValue();
            }
        }

        #endregion

        #region Override Methods

        protected override void ComputeMaxValue()
        {
            // The foreach casts each series to ISuperposable, so a series that does not implement
            // it throws InvalidCastException. The flags are set before the base computation, so
            // anything it reads from the series sees the new setting.
            foreach (OBDALIA.Chart.Common.Interfaces.ISuperposable series in SeriesDatas)
            {
                series.IsSumSubItems = IsSuperposed;
            }
            base.ComputeMaxValue();
        }

        #endregion

        #region DependencyProperty

        /// <summary>
        /// The DependencyProperty for IsSuperposed property.
        /// </summary>
        public static readonly DependencyProperty IsSuperposedProperty =
            DependencyProperty.Register(
                "IsSuperposed", typeof(bool), typeof(XYChartContentBase),
                new PropertyMetadata(false, new PropertyChangedCallback(OnIsSuperposedPropertyChanged)));

        #endregion
    }
}
