/*
 * Unit tests that pin down three behaviours: how Angle's arithmetic and comparison operators
 * handle null, how MathHelper converts between degrees and radians, and what change notifications
 * ObservableDictionary raises.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using OBDALIA.Chart.Common;
using Xunit;

namespace OBDALIA.Chart.Tests
{
    public class CommonTests
    {
        [Fact]
        public void Angle_Arithmetic_TreatsNullAsZero()
        {
            Assert.Equal(100, (new Angle(30) + new Angle(70)).Value);
            Assert.Equal(-40, (new Angle(30) - new Angle(70)).Value);
            // A null operand counts as an angle of zero, so null + 70 gives 70 and null - 70 gives
            // -70, and the result is a usable Angle.
            Assert.Equal(70, ((Angle)null + new Angle(70)).Value);
            Assert.Equal(30, (new Angle(30) + null).Value);
            Assert.Equal(-70, ((Angle)null - new Angle(70)).Value);
            Assert.Equal(30, (new Angle(30) - null).Value);
        }

        [Fact]
        public void Angle_Comparison_NullIsNeitherLessNorGreater()
        {
            Assert.True(new Angle(10) < new Angle(20));
            Assert.True(new Angle(20) > new Angle(10));
            // Comparing with null returns false in both directions, whether the other side is an
            // Angle or a double.
            Assert.False(new Angle(10) < null);
            Assert.False((Angle)null > new Angle(10));
            Assert.True(new Angle(10) < 20d);
            Assert.True(new Angle(30) > 20d);
            Assert.False((Angle)null < 20d);
            Assert.False((Angle)null > 20d);
        }

        [Fact]
        public void MathHelper_ConvertsDegreesAndRadians()
        {
            // The third argument makes xUnit compare to 10 decimal places, which absorbs
            // floating-point rounding in the conversion.
            Assert.Equal(180, MathHelper.GetDegress(Math.PI), 10);
            Assert.Equal(Math.PI / 2, MathHelper.GetRadian(90), 10);
        }

        [Fact]
        public void ObservableDictionary_RaisesResetOnEveryChange()
        {
            var labels = new ObservableDictionary<string, int>();
            var actions = new List<NotifyCollectionChangedAction>();
            labels.CollectionChanged += (sender, args) => actions.Add(args.Action);

            labels.Add("a", 1);
            labels["a"] = 2;
            Assert.Equal(2, labels["a"]);
            Assert.True(labels.Remove("a"));
            Assert.False(labels.ContainsKey("a"));
            // Clear still raises an event even though Remove has already emptied the dictionary,
            // which is why four changes are counted, and the indexer overwrite reports Reset as
            // well.
            labels.Clear();

            Assert.Equal(4, actions.Count);
            Assert.All(actions, action => Assert.Equal(NotifyCollectionChangedAction.Reset, action));
        }
    }
}
