/*
 * A ListBox that shows a sequence of data points and tags each point with a colour. DataPoints is
 * the items source. Changes to DataPoints, Colors and Is3D, and UpdateCompleted events from a
 * source that raises them, all lead to UIPropertyChanged. UIPropertyChanged refreshes only after
 * Loaded has fired, and Loaded triggers the first refresh itself. A refresh reassigns ItemsSource
 * and recomputes each point's Tag colour, cycling through Colors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Common.Interfaces;
using OBDALIA.Chart.Controls.Interfaces;
using OBDALIA.Chart.Data;
using OBDALIA.Chart.Data.Interfaces;

namespace OBDALIA.Chart.Controls
{
    public class CoordinateContentBase : ListBox, IDataEnumerable<IDataPoint>, IRatable, I3Dable
    {
        #region Public Property

        [System.ComponentModel.Category("TCChart")]
        public IEnumerable<IDataPoint> DataPoints
        {
            get { return (IEnumerable<IDataPoint>)GetValue(DataPointsProperty); }
            set { SetValue(DataPointsProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public double UnitPixel
        {
            get { return (double)GetValue(UnitPixelProperty); }
            set { SetValue(UnitPixelProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public ObservableCollection<Color> Colors
        {
            get { return (ObservableCollection<Color>)GetValue(ColorsProperty); }
            set { SetValue(ColorsProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public bool Is3D
        {
            get { return (bool)GetValue(Is3DProperty); }
            set { SetValue(Is3DProperty, value); }
        }

        [System.ComponentModel.Category("TCChart")]
        public ObservableDictionary<string, Brush> SeriesLabels
        {
            get { return (ObservableDictionary<string, Brush>)GetValue(SeriesLabelsProperty); }
            set { SetValue(SeriesLabelsProperty, value); }
        }

        #endregion

        #region Interface Implements

        /// <summary>
        /// The interface member is an alias. Reading or writing it goes through DataPoints, so
        /// setting it runs the same change callback as DataPoints.
        /// </summary>
        public IEnumerable<IDataPoint> Datas { get { return DataPoints; } set { DataPoints = value; } }

        #endregion

        #region Dependency Property

        public static readonly DependencyProperty DataPointsProperty =
            DependencyProperty.Register(
            "DataPoints",
            typeof(IEnumerable<IDataPoint>),
            typeof(CoordinateContentBase),
            new PropertyMetadata(null, OnDataPointsPropertiesChanged));

        /// <summary>
        /// The default is 10 pixels per unit. There is no callback, so a change does not trigger a
        /// refresh.
        /// </summary>
        public static readonly DependencyProperty UnitPixelProperty =
            DependencyProperty.Register(
            "UnitPixel",
            typeof(double),
            typeof(CoordinateContentBase),
            new PropertyMetadata(10d));

        public static readonly DependencyProperty ColorsProperty =
            DependencyProperty.Register(
            "Colors",
            typeof(ObservableCollection<Color>),
            typeof(CoordinateContentBase),
            new PropertyMetadata(null, OnUIPropertiesChanged));

        public static readonly DependencyProperty Is3DProperty =
            DependencyProperty.Register(
            "Is3D",
            typeof(bool),
            typeof(CoordinateContentBase),
            new PropertyMetadata(true, OnUIPropertiesChanged));

        /// <summary>
        /// There is no callback and no default instance here. The constructor gives each control
        /// its own dictionary.
        /// </summary>
        public static readonly DependencyProperty SeriesLabelsProperty =
            DependencyProperty.Register(
            "SeriesLabels",
            typeof(ObservableDictionary<string, Brush>),
            typeof(CoordinateContentBase),
            new PropertyMetadata(null));

        #endregion

        /// <summary>
        /// Refreshes first, then moves the UpdateCompleted subscription from the old source to the
        /// new one, so later in-place updates of the new source trigger a refresh.
        /// </summary>
        private static void OnDataPointsPropertiesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            OnUIPropertiesChanged(sender, args);

            CoordinateContentBase ccb = sender as CoordinateContentBase;

            if (ccb != null)
            {
                IUpdateNotifyEnumerable<IDataPoint> oldDs = args.OldValue as IUpdateNotifyEnumerable<IDataPoint>;
                if (oldDs != null)
                {
                    // Detaching from the replaced source stops it refreshing this control. Without
                    // this, the source's event would keep a reference to the control after the
                    // source is swapped out.
                    oldDs.UpdateCompleted -= ccb.OnDataChanged;
                }
                IUpdateNotifyEnumerable<IDataPoint> ds = args.NewValue as IUpdateNotifyEnumerable<IDataPoint>;
                if (ds != null)
                {
                    ds.UpdateCompleted += ccb.OnDataChanged;
                }
            }
        }

        private static void OnUIPropertiesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            CoordinateContentBase ccb = sender as CoordinateContentBase;
            if (ccb != null)
            {
                ccb.UIPropertyChanged();
            }
        }

        public CoordinateContentBase()
        {
            // Creating the dictionary here, not as a metadata default, avoids one dictionary being
            // shared by every instance, which is what a reference-type metadata default would do.
            this.SeriesLabels = new ObservableDictionary<string, Brush>();
            // The first refresh waits for Loaded. Any properties set before that point are picked
            // up by this single refresh.
            this.Loaded += new System.Windows.RoutedEventHandler(this.OnLoaded);
        }

        #region Private Method

        private void OnDataChanged(object sender, EventArgs args)
        {
            this.UIPropertyChanged();
        }

        /// <summary>
        /// The flag is set once and never cleared in this class. Until it is set, UIPropertyChanged
        /// ignores every change.
        /// </summary>
        private bool isLoaded = false;
        private void OnLoaded(object sender, EventArgs args)
        {
            this.isLoaded = true;
            this.Reflesh();
        }

        private void UIPropertyChanged()
        {
            if (this.isLoaded)
            {
                this.Reflesh();
            }
        }

        /// <summary>
        /// Virtual, so derived controls can extend the refresh. The base version only recomputes
        /// the items and their colours.
        /// </summary>
        protected virtual void Reflesh()
        {
            this.ResetDatas();
        }

        /// <summary>
        /// Nested series are coloured per position inside the group, with a counter of their own,
        /// so the first point of every group gets colour 0. Flat points share one running counter
        /// across the list, which the groups between them leave as it is.
        /// </summary>
        private void ResetDatas()
        {
            // Writing the current value back through Datas stores the same reference. WPF skips
            // change callbacks when the value is unchanged, so this does not recurse into
            // OnDataPointsPropertiesChanged.
            this.Datas = this.DataPoints;
            this.ItemsSource = this.DataPoints;
            if (this.DataPoints != null)
            {
                int i = 0;
                foreach (var item in DataPoints)
                {
                    // A point whose Value is itself a sequence of points counts as a group. The
                    // group point gets no Tag of its own; only its children are coloured.
                    if (typeof(IEnumerable<IDataPoint>).IsInstanceOfType(item.Value))
                    {
                        IEnumerable<IDataPoint> sub = item.Value as IEnumerable<IDataPoint>;
                        int j = 0;
                        foreach (IDataPoint pi in sub)
                        {
                            // Example with Colors [red, green] and points A, group {B, C}, D. A
                            // gets red (i=0), B gets red (j=0), C gets green (j=1), and D gets
                            // green (i=1).
                            pi.Tag = this.GetColor(j);
                            j++;
                        }
                    }
                    else
                    {
                        item.Tag = this.GetColor(i);
                        i++;
                    }
                }
            }
        }

        private  Color GetColor(int index)
        {
            // Indexes wrap around the palette. With 3 colours, index 4 gives 4 % 3 = 1, the second
            // colour. A null or empty palette gives Blue for every point.
            if (this.Colors != null && this.Colors.Count > 0)
            {
                index = index % this.Colors.Count;
                return this.Colors[index];
            }
            else
            {
                return System.Windows.Media.Colors.Blue;
            }
        }

        #endregion

    }
}
