/*
 * Unit tests for the SuperposedResultInfo range that DataPointCollection and DataFactory points
 * derive in the unstacked, stacked, flat, empty and invalid cases. They also cover how the | and &
 * operators merge two ranges and when a collection raises UpdateCompleted around an IsUpdating
 * batch.
 */
using System;
using OBDALIA.Chart.Data;
using OBDALIA.Chart.Data.Interfaces;
using Xunit;

namespace OBDALIA.Chart.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Builds a category point whose Value is a collection with one point per series, titled
        /// S0, S1 and so on, which is the same two-level shape the example window feeds to its
        /// charts.
        /// </summary>
        private static IDataPoint Category(string title, params double[] seriesValues)
        {
            var series = new DataPointCollection();
            for (int i = 0; i < seriesValues.Length; i++)
            {
                series.Add(DataFactory.Instance.GetDataPoint("S" + i, seriesValues[i]));
            }
            return DataFactory.Instance.GetDataPoint(title, series);
        }

        [Fact]
        public void SeriesRange_IsStackedSumOrChildRange()
        {
            var categories = new DataPointCollection();
            categories.Add(Category("2000", 100, 120));
            categories.Add(Category("2001", 108, 130));

            // Unstacked, the range spans every child value across all categories, so the largest
            // is 130 and the smallest is 100.
            var unstacked = (SuperposedResultInfo)categories.SuperposedResult;
            Assert.Equal(130, unstacked.MaxValue);
            Assert.Equal(100, unstacked.MinValue);

            // With IsSumSubItems set, each category counts as the sum of its series, 100+120=220
            // and 108+130=238, so the maximum is 238 while the minimum becomes 0 rather than 220.
            foreach (var category in categories)
            {
                category.IsSumSubItems = true;
            }
            var stacked = (SuperposedResultInfo)categories.SuperposedResult;
            Assert.Equal(238, stacked.MaxValue);
            Assert.Equal(0, stacked.MinValue);
        }

        [Fact]
        public void FlatPoints_GiveTheirMinAndMax()
        {
            var points = new DataPointCollection();
            points.Add(DataFactory.Instance.GetDataPoint("a", 3d));
            // This value is the string "5", yet it is counted as the number 5 in the range.
            points.Add(DataFactory.Instance.GetDataPoint("b", "5"));

            var result = (SuperposedResultInfo)points.SuperposedResult;
            Assert.Equal(5, result.MaxValue);
            Assert.Equal(3, result.MinValue);
        }

        [Fact]
        public void EmptyCollectionAndNullValue_HaveNoRange()
        {
            Assert.Null(new DataPointCollection().SuperposedResult);
            // A point made by the parameterless GetDataPoint has no value, and like an empty
            // collection it yields no range at all.
            Assert.Null(DataFactory.Instance.GetDataPoint().SuperposedResult);
        }

        [Fact]
        public void ValueThatIsNeitherNumberNorSeries_Throws()
        {
            var point = DataFactory.Instance.GetDataPoint("x", "not a number");
            // The exception surfaces only when SuperposedResult is read, not when the point is
            // created with the bad value.
            Assert.Throws<NotSupportedException>(() => point.SuperposedResult);
        }

        [Fact]
        public void Operators_TreatNullAsAbsent()
        {
            var a = new SuperposedResultInfo(3, 1);
            var b = new SuperposedResultInfo(5, 2);

            // A null side is treated as absent, so the other operand itself is returned, and two
            // nulls give null.
            Assert.Null((SuperposedResultInfo)null | null);
            Assert.Same(a, null | a);
            Assert.Same(a, a & null);

            var union = a | b;
            Assert.Equal(5, union.MaxValue);
            Assert.Equal(1, union.MinValue);
            // With these inputs & gives the same range as |: the maximum is 5, from 3 and 5, and
            // the minimum is 1, from 1 and 2.
            var and = a & b;
            Assert.Equal(5, and.MaxValue);
            Assert.Equal(1, and.MinValue);
        }

        [Fact]
        public void UpdateCompleted_IsRaisedWhenTheBatchEnds()
        {
            var datas = new DataPointCollection();
            int raised = 0;
            datas.UpdateCompleted += (sender, args) => raised++;

            datas.IsUpdating = true;
            datas.Add(Category("2000", 1, 2));
            // While IsUpdating is true, adding a point raises no UpdateCompleted, and the single
            // event comes when the flag goes back to false.
            Assert.Equal(0, raised);

            datas.IsUpdating = false;
            Assert.Equal(1, raised);
        }
    }
}
