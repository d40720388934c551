/*
 * Checks that Clone on the layout item types copies their geometry and, for a time-line item,
 * gives the copy its own descriptor.
 */
using System;
using System.Windows;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper;
using MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper;
using Xunit;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Tests
{
    public class CloneTests
    {
        [Fact]
        public void CopiesATimeLineItemWithACopyOfItsDescriptor()
        {
            // X, Y, Width and Height get distinct values, so a swapped field would show in the
            // comparison.
            var item = new TimeLineLayoutItem
            {
                X = 10,
                Y = 20,
                Width = 30,
                Height = 40,
                Data = new SimpleDateTimeDescriptor(2, DateTimeType.Hour) { Date = new DateTime(2026, 5, 13) }
            };

            TimeLineLayoutItem copy = item.Clone();

            Assert.Equal(new[] { 10d, 20d, 30d, 40d }, new[] { copy.X, copy.Y, copy.Width, copy.Height });
            // The copy holds a different descriptor object that still has the original's range of
            // 2 and its Hour unit.
            Assert.NotSame(item.Data, copy.Data);
            Assert.Equal(2, copy.Data.Range);
            Assert.Equal(DateTimeType.Hour, copy.Data.DateTimeType);
        }

        [Fact]
        public void CopiesAConstraintWithItsPoints()
        {
            var item = new ConstrainLayoutItem { StartPoint = new Point(1, 2), EndPoint = new Point(3, 4) };

            // For a link item only the two end points are checked.
            ConstrainLayoutItem copy = item.Clone();

            Assert.Equal(new Point(1, 2), copy.StartPoint);
            Assert.Equal(new Point(3, 4), copy.EndPoint);
        }
    }
}
