using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Polyline = System.Windows.Shapes.Polyline;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// Control wrapper around a Shapes.Polyline template part; Points is the editable source and
    /// LayoutPoints and Segment are mirrors kept in step with it.
    /// </summary>
    [TemplatePart(Name = "PART_INNER_LINE", Type = typeof(Polyline))]
    public class PolyLine : Control
    {
        #region Dependency properties

        /// <summary>
        /// The constructor attaches its change handler only to the collection it creates, so
        /// assigning a new collection later leaves LayoutPoints and Segment no longer tracking it.
        /// </summary>
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register(
            "Points",
            typeof(ObservableCollection<Point>),
            typeof(PolyLine),
            new PropertyMetadata(null));

        public static readonly DependencyProperty LayoutPointsProperty = DependencyProperty.Register(
            "LayoutPoints",
            typeof(PointCollection),
            typeof(PolyLine),
            new PropertyMetadata(null));

        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(
            "Stroke",
            typeof(Brush),
            typeof(PolyLine),
            new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
            "StrokeThickness",
            typeof(double),
            typeof(PolyLine),
            new PropertyMetadata(5.0));

        public static readonly DependencyProperty StrokeCapProperty = DependencyProperty.Register(
            "StrokeCap",
            typeof(PenLineCap),
            typeof(PolyLine),
            new PropertyMetadata(PenLineCap.Round));

        public static readonly DependencyProperty SegmentProperty = DependencyProperty.Register(
            "Segment",
            typeof(PolyLineSegment),
            typeof(PolyLine),
            new PropertyMetadata(null));

        #endregion

        #region Public properties

        [Category("TCChart")]
        public ObservableCollection<Point> Points
        {
            get { return (ObservableCollection<Point>)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        [Category("TCChart")]
        public PointCollection LayoutPoints
        {
            get { return (PointCollection)GetValue(LayoutPointsProperty); }
            set { SetValue(LayoutPointsProperty, value); }
        }

        [Category("TCChart")]
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        [Category("TCChart")]
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        [Category("TCChart")]
        public PenLineCap StrokeCap
        {
            get { return (PenLineCap)GetValue(StrokeCapProperty); }
            set { SetValue(StrokeCapProperty, value); }
        }

        [Category("TCChart")]
        public PolyLineSegment Segment
        {
            get { return (PolyLineSegment)GetValue(SegmentProperty); }
            set { SetValue(SegmentProperty, value); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Segment and LayoutPoints must exist before the handler is attached, because the handler
        /// writes into both without null checks.
        /// </summary>
        public PolyLine()
        {
            DefaultStyleKey = typeof(PolyLine);

            Segment = new PolyLineSegment();

            Points = new ObservableCollection<Point>();

            LayoutPoints = new PointCollection();

            Points.CollectionChanged += OnPointsCollectionChanged;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Mirrors each add or remove from Points into LayoutPoints and Segment.Points. Only
        /// OldItems and NewItems are read, so a Reset from Clear carries neither list and leaves
        /// both mirrors unchanged.
        /// </summary>
        void OnPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            PointCollection copy = LayoutPoints;

            // Setting the property to null and then back to the same collection forces a property
            // change, so bindings on LayoutPoints see the edited content; mutating the collection
            // alone would not raise it.
            LayoutPoints = null;

            Point point;

            if (null != args.OldItems)
                foreach (var item in args.OldItems)
                {
                    point = (System.Windows.Point)item;

                    // Remove takes out the first equal point, so with duplicate coordinates it may
                    // drop a different occurrence than the one removed from Points.
                    copy.Remove(point);

                    Segment.Points.Remove(point);
                }

            if (null != args.NewItems)
                foreach (var item in args.NewItems)
                {
                    point = (System.Windows.Point)item;

                    // Add appends, so an Insert or Move in Points ends up at the tail here and the
                    // order can drift from Points.
                    copy.Add(point);

                    Segment.Points.Add(point);
                }

            LayoutPoints = copy;
        }

        #endregion
    }
}
