/*
 * Splits its area into equal cells and places children in reading order, left to right then top to
 * bottom. Measure first settles the row and column counts, treating a Rows or Columns of zero as
 * derived from the number of visible children. It stores these counts in fields that arrange and
 * subclasses reuse, so arrange depends on a measure having run. FirstColumn leaves that many empty
 * cells before the first child, and IsFillLastSpace stretches the last child across the rest of
 * its row.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// UniformGrid
    /// </summary>
    public class UniformGrid : Panel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the FirstColumn.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public int FirstColumn
        {
            get { return (int)GetValue(FirstColumnProperty); }
            set { SetValue(FirstColumnProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Columns.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Rows.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public int Rows
        {
            get { return (int)GetValue(RowsProperty); }
            set { SetValue(RowsProperty, value); }
        }
        /// <summary>
        /// Rejects a negative value by writing the old one back; that write re-enters this callback
        /// with a valid value, so it stops there.
        /// </summary>
        private static void OnNumberChanged(
            DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is int && ((int)e.NewValue) >= 0))
            {
                o.SetValue(e.Property, e.OldValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsFillLastSpace.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("TCChart")]
        public bool IsFillLastSpace
        {
            get { return (bool)GetValue(IsFillLastSpaceProperty); }
            set { SetValue(IsFillLastSpaceProperty, value); }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Each child is measured against one cell, and the panel asks for the largest child width
        /// and height times the column and row counts. For example, 300 by 200 with three columns,
        /// two rows, and children wanting 80 by 40 and 60 by 90, gives 240 by 180.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            this.UpdateComputedValues();

            Size cellSize = new Size(
                availableSize.Width / computedColumns,
                availableSize.Height / computedRows);
            double width = 0;
            double height = 0;

            int totalCount = this.Children.Count;
            for (int i = 0; i < totalCount; i++)
            {
                UIElement element = this.Children[i];
                element.Measure(cellSize);
                Size desiredSize = element.DesiredSize;
                if (width < desiredSize.Width)
                {
                    width = desiredSize.Width;
                }
                if (height < desiredSize.Height)
                {
                    height = desiredSize.Height;
                }
            }
            return new Size(width * computedColumns, height * computedRows);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect childRect = new Rect(0, 0, finalSize.Width / computedColumns, finalSize.Height / computedRows);

            double columnWidth = childRect.Width;
            double columnRightBound = finalSize.Width - 1;
            double rowBottomBound = finalSize.Height - 1;

            // FirstColumn shifts only the first row; every later row starts at X 0 after a wrap.
            childRect.X += childRect.Width * this.FirstColumn;

            foreach (UIElement element in this.Children)
            {
                element.Arrange(childRect);

                // A collapsed child is still arranged into the current cell but does not move the
                // cursor.
                if (element.Visibility != Visibility.Collapsed)
                {
                    childRect.X += columnWidth;
                    // Wrapping one unit short of the right edge means a cursor that lands just
                    // below the full width after repeated fractional additions still moves to the
                    // next row.
                    if (childRect.X >= columnRightBound)
                    {
                        childRect.Y += childRect.Height;
                        childRect.X = 0;
                    }
                }
            }

            if (IsFillLastSpace)
            {
                // Example with width 300, three columns and two visible children: the cursor ends
                // at X 200, so the last child gets the rect starting at 100 with width 199, up to
                // the bound at 299.
                int totalCount = this.Children.Count;
                // 未超出窗体
                if (totalCount > 0 && childRect.X > 0 && childRect.X < columnRightBound && childRect.Y < rowBottomBound)
                {
                    // Stretches the last child from its own cell to the right edge. childRect.X
                    // has already moved one cell past it, hence the step back by columnWidth. At
                    // X 0 the cursor wrapped: the last row is full and the child keeps its cell.
                    double lastCellLeft = childRect.X - columnWidth;
                    lastCellLeft = lastCellLeft < 0 ? 0 : lastCellLeft;
                    this.Children[totalCount - 1].Arrange(
                        new Rect(lastCellLeft, childRect.Y, columnRightBound - lastCellLeft, childRect.Height));
                }
            }

            return finalSize; // Returns the final Arranged size
        }

        #endregion

        #region Method

        /// <summary>
        /// If Columns or Rows are Zero, get real computed value by panel's children.
        /// </summary>
        protected void UpdateComputedValues()
        {
            computedColumns = Columns;
            computedRows = Rows;

            // An offset at or beyond the column count falls back to 0; with Columns at zero that
            // holds for every value, so an offset only survives with an explicit column count. The
            // reset writes the FirstColumn property during measure.
            if (FirstColumn >= computedColumns)
            {
                FirstColumn = 0;
            }

            // Afterwards both counts are at least one, which keeps the divisions in measure and
            // arrange clear of zero.
            if (computedRows == 0 || computedColumns == 0)
            {
                // 1) Get total count which isn't collapsed.
                int notCollapsedChildNum = 0;
                int totalCount = this.Children.Count;
                for (int i = 0; i < totalCount; i++)
                {
                    UIElement child = this.Children[i];
                    if (child.Visibility != Visibility.Collapsed)
                    {
                        notCollapsedChildNum++;
                    }
                }
                // With no visible children the count is taken as one, so each formula below still
                // gives one row and one column.
                if (notCollapsedChildNum == 0)
                {
                    notCollapsedChildNum = 1;
                }

                // 2) Computer Rows and Columns
                if (computedRows == 0)
                {
                    if (computedColumns > 0) // Cloumns User Defined.
                    {
                        // Ceiling division that counts the FirstColumn gap as occupied cells: 7
                        // visible children, FirstColumn 2 and 4 columns give (7 + 2 + 3) / 4 = 3
                        // rows.
                        computedRows = (notCollapsedChildNum + FirstColumn + (computedColumns - 1)) / computedColumns; // ceiling
                    }
                    else
                    {
                        // Compute item number by computed value.
                        computedRows = (int)Math.Sqrt(notCollapsedChildNum);
                        computedColumns = computedRows;

                        // Compute Columns Rows
                        if (computedRows * computedColumns < notCollapsedChildNum)
                        {
                            // Starting from the floor of the square root, a column is added first
                            // and then a row if still short: 5 children give 2 rows by 3 columns,
                            // and 7 children give 3 by 3.
                            computedColumns += 1;
                            if (computedRows * computedColumns < notCollapsedChildNum)
                            {
                                computedRows += 1;
                            }
                        }
                    }
                }
                else if (computedColumns == 0)
                {
                    // Ceiling division with no FirstColumn term, which is already 0 here since
                    // Columns is zero: 7 children in 3 rows give (7 + 2) / 3 = 3 columns.
                    computedColumns = (notCollapsedChildNum + (computedRows - 1)) / computedRows;
                }
            }
        }

        #endregion

        #region Fields

        // The row and column counts actually used for layout.
        protected int computedRows = 0;
        /// <summary>
        /// Both stay zero until the first measure, and only UpdateComputedValues sets them, so
        /// ArrangeOverride here and in subclasses uses the counts from the latest measure.
        /// </summary>
        protected int computedColumns = 0;

        #endregion

        #region DependencyProperty

        /// <summary>
        /// The DependencyProperty for FirstColumn property.
        /// </summary>
        public static readonly DependencyProperty FirstColumnProperty =
            DependencyProperty.Register(
                "FirstColumn", typeof(int), typeof(UniformGrid),
                new PropertyMetadata(0, new PropertyChangedCallback(OnNumberChanged)));

        /// <summary>
        /// The DependencyProperty for Columns property.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.Register(
                "Columns", typeof(int), typeof(UniformGrid),
                new PropertyMetadata(0, new PropertyChangedCallback(OnNumberChanged)));

        /// <summary>
        /// The DependencyProperty for Rows property.
        /// </summary>
        public static readonly DependencyProperty RowsProperty =
            DependencyProperty.Register(
                "Rows", typeof(int), typeof(UniformGrid),
                new PropertyMetadata(0, new PropertyChangedCallback(OnNumberChanged)));

        /// <summary>
        /// The DependencyProperty for IsFillLastSpace property.
        /// </summary>
        public static readonly DependencyProperty IsFillLastSpaceProperty =
            DependencyProperty.Register(
                "IsFillLastSpace", typeof(bool), typeof(UniformGrid),
                new PropertyMetadata(true));

        #endregion
    }
}
