using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// ChartBase
    /// </summary>
    [TemplatePart(Name = "PART_ITEMS_PRESENTER", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "PART_COORDINATE_AXIS_PRESENTER", Type = typeof(CoordinateAxisPresenter))]
    public abstract class ChartBase : ItemsControl
    {
        #region Constructors

        protected ChartBase()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the MaxValue property.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Is3D property.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public bool Is3D
        {
            get { return (bool)GetValue(Is3DProperty); }
            set { SetValue(Is3DProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SeriesLabels property.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public OBDALIA.Chart.Common.ObservableDictionary<string, Brush> SeriesLabels
        {
            get { return (OBDALIA.Chart.Common.ObservableDictionary<string, Brush>)GetValue(SeriesLabelsProperty); }
            set { SetValue(SeriesLabelsProperty, value); }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Accepts only ChartContentBase items; any other item throws. Each new item folds its
        /// MaxValue into this chart's value and is subscribed for later max-value and label
        /// changes; an item that leaves Items (removed, replaced or cleared) is unsubscribed.
        /// </summary>
        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            foreach (ChartContentBase oldContent in this.contents.FindAll(content => !this.Items.Contains(content)))
            {
                this.contents.Remove(oldContent);
                this.OnContentRemoved(oldContent);
            }
            if (e.NewItems != null)
            {
                foreach (var newItem in e.NewItems)
                {
                    if (typeof(ChartContentBase).IsInstanceOfType(newItem))
                    {
                        ChartContentBase chartContent = newItem as ChartContentBase;
                        // The new content can raise the chart value but not lower it.
                        compareMaxValue = this.MaxValue;
                        this.ComputeMaxValue(chartContent);
                        // Marks that the next inner change should start comparing from the other
                        // contents' maxima again.
                        isMaxValueInit = true;
                        this.contents.Add(chartContent);
                        chartContent.MaxValueChanged += OnInnerMaxValueChanged;
                        chartContent.LabelsReseted += this.OnLabelsReseted;
                    }
                    else
                    {
                        throw new InvalidCastException("Items in ChartBase should be an instance of ChartContentBase.");
                    }
                }
            }
            base.OnItemsChanged(e);
        }

        /// <summary>
        /// Detaches the handlers that OnItemsChanged attached to a content that left Items.
        /// </summary>
        protected virtual void OnContentRemoved(ChartContentBase chartContent)
        {
            chartContent.MaxValueChanged -= OnInnerMaxValueChanged;
            chartContent.LabelsReseted -= this.OnLabelsReseted;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The first change after an add compares against the largest maximum of the other
        /// contents (or the MaxValue default, 0, when there are none), so a lowered content
        /// maximum can replace the chart value but not drop it below another content's. Later
        /// changes compare against the current MaxValue, so it only grows.
        /// </summary>
        private void OnInnerMaxValueChanged(object sender, EventArgs args)
        {
            ChartContentBase chartContent = sender as ChartContentBase;
            if (chartContent != null)
            {
                if (isMaxValueInit)
                {
                    compareMaxValue = (double)MaxValueProperty.GetMetadata(typeof(ChartBase)).DefaultValue;
                    foreach (ChartContentBase otherContent in this.contents)
                    {
                        if (otherContent != chartContent && compareMaxValue < otherContent.MaxValue)
                        {
                            compareMaxValue = otherContent.MaxValue;
                        }
                    }
                }
                else
                {
                    compareMaxValue = this.MaxValue;
                }
                this.ComputeMaxValue(chartContent);
                isMaxValueInit = false;
            }
        }

        private void OnLabelsReseted(object sender, EventArgs args)
        {
            ChartContentBase chartContent = sender as ChartContentBase;
            if (chartContent != null)
            {
                // Takes the labels from whichever content reset last, replacing any earlier
                // content's labels.
                SeriesLabels = chartContent.SeriesLabels;
            }
        }

        private void ComputeMaxValue(ChartContentBase chartContent)
        {
            // The result is the larger of compareMaxValue and the content maximum; compareMaxValue
            // itself is not updated here.
            this.MaxValue = compareMaxValue < chartContent.MaxValue ? chartContent.MaxValue : compareMaxValue;
        }

        #endregion

        #region Fields

        private bool isMaxValueInit = true;
        // The contents subscribed in OnItemsChanged, so that they can be unsubscribed when they leave.
        private readonly List<ChartContentBase> contents = new List<ChartContentBase>();
        /// <summary>
        /// Reads MaxValue's registered default, 0. This relies on MaxValueProperty being
        /// initialised before instance fields run, which static initialisation ensures.
        /// </summary>
        private double compareMaxValue = (double)MaxValueProperty.GetMetadata(typeof(ChartBase)).DefaultValue;

        #endregion

        #region DependencyProperty

        /// <summary>
        /// The DependencyProperty for MaxValue property.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register(
                "MaxValue", typeof(double), typeof(ChartBase),
                new PropertyMetadata(0D));

        /// <summary>
        /// The DependencyProperty for Is3D property.
        /// </summary>
        public static readonly DependencyProperty Is3DProperty =
            DependencyProperty.Register(
                "Is3D", typeof(bool), typeof(ChartBase),
                new PropertyMetadata(true));

        /// <summary>
        /// The DependencyProperty for SeriesLabels property.
        /// </summary>
        public static readonly DependencyProperty SeriesLabelsProperty =
            DependencyProperty.Register(
                "SeriesLabels", typeof(OBDALIA.Chart.Common.ObservableDictionary<string, Brush>), typeof(ChartBase),
                new PropertyMetadata(null));

        #endregion
    }
}
