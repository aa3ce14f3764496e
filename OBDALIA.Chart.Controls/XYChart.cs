using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Data.Interfaces;
using System.Collections.ObjectModel;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// XYChart
    /// </summary>
    [TemplatePart(Name = "PART_ITEMS_PRESENTER", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "PART_COORDINATE_AXIS_PRESENTER", Type = typeof(XYCoordinateAxisPresenter))]
    public class XYChart : ChartBase
    {
        #region Constructors

        public XYChart()
        {
            this.DefaultStyleKey = typeof(XYChart);
            // XLabels has a private setter and is created once here; later updates only clear and
            // refill this same collection.
            XLabels = new ObservableCollection<string>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the XLabels property.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public ObservableCollection<string> XLabels
        {
            get { return (ObservableCollection<string>)GetValue(XLabelsProperty); }
            private set { SetValue(XLabelsProperty, value); }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Adds an XYChartContentBase-only check on top of the base class check; it runs first, so
        /// other content throws here. Each content's data updates rebuild the axis labels until
        /// the content leaves the chart.
        /// </summary>
        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var newItem in e.NewItems)
                {
                    if (typeof(XYChartContentBase).IsInstanceOfType(newItem))
                    {
                        XYChartContentBase chartContent = newItem as XYChartContentBase;
                        chartContent.SeriesDatas.UpdateCompleted += this.OnDataUpdated;
                    }
                    else
                    {
                        throw new InvalidCastException("Items in ChartBase should be an instance of XYChartContentBase.");
                    }
                }
            }
            base.OnItemsChanged(e);
        }

        /// <summary>
        /// A content that left the chart no longer rebuilds its X labels.
        /// </summary>
        protected override void OnContentRemoved(ChartContentBase chartContent)
        {
            chartContent.SeriesDatas.UpdateCompleted -= this.OnDataUpdated;
            base.OnContentRemoved(chartContent);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The labels are rebuilt entirely from whichever series finished updating last. A sender
        /// that is not a data point sequence leaves them empty.
        /// </summary>
        private void OnDataUpdated(object sender, EventArgs args)
        {
            IEnumerable<IDataPoint> dataPoints = sender as IEnumerable<IDataPoint>;
            XLabels.Clear();
            if (dataPoints != null)
            {
                foreach (IDataPoint dataPoint in dataPoints)
                {
                    XLabels.Add(dataPoint.Title);
                }
            }
        }

        #endregion

        #region DependencyProperty

        /// <summary>
        /// The DependencyProperty for XLabels property.
        /// </summary>
        public static readonly DependencyProperty XLabelsProperty =
            DependencyProperty.Register(
                "XLabels", typeof(ObservableCollection<string>), typeof(XYChart),
                new PropertyMetadata(null));

        #endregion
    }
}
