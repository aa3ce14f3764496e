/*
 * Keeps a point list in three synchronized forms: the observable Points that callers edit, the
 * PointCollection LayoutPoints, and the PolyLineSegment Segment that PieItem puts into a clip
 * path. Assigning Points runs OnPointsChanged, which detaches the old list, replays a Reset for it
 * and replays the new list's contents as one Add from index 0. After that every edit to the list
 * arrives through OnPointsCollectionChanged, which applies the same change to the other two.
 * Stroke, StrokeThickness and StrokeCap are plain settings defaulting to black, 5 and round.
 */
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
    [TemplatePart(Name = "PART_INNER_LINE", Type = typeof(Polyline))]
    public class PolyLine : Control
    {
        #region Dependency properties

        /// <summary>
        /// Each collection assigned to Points, the constructor's included, gets the change handler
        /// (the previous one loses it), and LayoutPoints and Segment are refilled from it.
        /// </summary>
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register(
            "Points",
            typeof(ObservableCollection<Point>),
            typeof(PolyLine),
            new PropertyMetadata(null, OnPointsChanged));

        /// <summary>
        /// Swapped to null and back on every change to Points, so anything bound to it sees a new
        /// value each time.
        /// </summary>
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

        /// <summary>
        /// Edited in place rather than replaced, so a holder of this segment, such as a PathFigure,
        /// sees later point changes without reading the property again.
        /// </summary>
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
        /// Segment and LayoutPoints must exist before Points first changes, because the handler
        /// that OnPointsChanged attaches writes into both without null checks.
        /// </summary>
        public PolyLine()
        {
            DefaultStyleKey = typeof(PolyLine);

            Segment = new PolyLineSegment();

            // Assigned before LayoutPoints exists; this works only because the new list is empty,
            // so OnPointsChanged replays nothing that would write into the still-null
            // LayoutPoints.
            Points = new ObservableCollection<Point>();

            LayoutPoints = new PointCollection();
        }

        #endregion

        #region Private methods

        private static void OnPointsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            PolyLine line = (PolyLine)sender;
            ObservableCollection<Point> oldPoints = args.OldValue as ObservableCollection<Point>;
            if (null != oldPoints)
            {
                oldPoints.CollectionChanged -= line.OnPointsCollectionChanged;
                // The Reset empties LayoutPoints and Segment before the new list's items go in, so
                // a replacement list does not add onto the old points.
                line.OnPointsCollectionChanged(oldPoints, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            ObservableCollection<Point> newPoints = args.NewValue as ObservableCollection<Point>;
            if (null != newPoints)
            {
                newPoints.CollectionChanged += line.OnPointsCollectionChanged;
                // The replay is an Add of a copy of all points from index 0: [a, b] inserts a at 0
                // and b at 1 into the emptied collections; an empty list is skipped.
                if (newPoints.Count > 0)
                    line.OnPointsCollectionChanged(newPoints, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<Point>(newPoints), 0));
            }
        }

        /// <summary>
        /// Mirrors each add, remove, replace or move in Points into LayoutPoints and
        /// Segment.Points at the same index, and empties both on a Reset from Clear.
        /// </summary>
        void OnPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            PointCollection copy = LayoutPoints;

            // Nulling the property here and reassigning the same instance at the end makes
            // LayoutPoints report a change; assigning the identical instance alone would not count
            // as one.
            LayoutPoints = null;

            Point point;

            // Reset events carry no items, so clearing here is their whole handling; the loops
            // below do nothing for them.
            if (NotifyCollectionChangedAction.Reset == args.Action)
            {
                copy.Clear();

                Segment.Points.Clear();
            }

            // Repeated RemoveAt at one index works because each removal shifts the next old item
            // down: removing two from index 1 of [a, b, c, d] leaves [a, d]. A Replace or Move
            // removes here and reinserts below.
            if (null != args.OldItems)
                foreach (var item in args.OldItems)
                {
                    // Removed by index, so with duplicate coordinates the same occurrence goes as
                    // in Points.
                    copy.RemoveAt(args.OldStartingIndex);

                    Segment.Points.RemoveAt(args.OldStartingIndex);
                }

            // The index advances per item so a multi-item Add keeps the items' order.
            int index = args.NewStartingIndex;
            if (null != args.NewItems)
                foreach (var item in args.NewItems)
                {
                    point = (System.Windows.Point)item;

                    // Inserted at its index in Points, so an Insert or Move keeps the order.
                    copy.Insert(index, point);

                    Segment.Points.Insert(index++, point);
                }

            LayoutPoints = copy;
        }

        #endregion
    }
}
