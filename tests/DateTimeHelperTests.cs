/*
 * Checks the DateTimeHelper extension methods that round a date down to a step unit, add or
 * subtract steps, and measure a step's length.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using Xunit;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Tests
{
    public class DateTimeHelperTests
    {
        [Fact]
        public void RoundsAddsSubtractsAndMeasuresSteps()
        {
            DateTime date = new DateTime(2026, 5, 13, 10, 47, 30);

            Assert.Equal(new DateTime(2026, 5, 13, 10, 0, 0), date.EnsurePreDate(DateTimeType.Hour));
            Assert.Equal(new DateTime(2026, 5, 13, 12, 47, 30), date.Add(DateTimeType.Hour, 2));
            // One quarter back is three months back, keeping the day and the time.
            Assert.Equal(new DateTime(2026, 2, 13, 10, 47, 30), date.Substract(DateTimeType.Quarter, 1));
            Assert.Equal(TimeSpan.FromDays(14), date.GetDateTimeRange(DateTimeType.Week, 2));
            Assert.True(DateTimeType.Day.IsUnChangeRange());
            Assert.False(DateTimeType.Month.IsUnChangeRange());
        }

        /// <summary>
        /// A Thursday rounds back four days to Sunday, and a Tuesday on the first of the month
        /// rounds back two days into the previous month; the time is dropped as well.
        /// </summary>
        [Theory]
        [InlineData(2026, 12, 10, 2026, 12, 6)]
        [InlineData(2026, 12, 1, 2026, 11, 29)]
        public void RoundsAWeekDownToItsSunday(int year, int month, int day, int sundayYear, int sundayMonth, int sunday)
        {
            DateTime date = new DateTime(year, month, day, 15, 30, 0);

            Assert.Equal(new DateTime(sundayYear, sundayMonth, sunday), date.EnsurePreDate(DateTimeType.Week));
        }

        [Fact]
        public void MeasuresAMonthFromItsStart()
        {
            // The range is measured from the given date, so a leap-year February gives 29 days.
            Assert.Equal(TimeSpan.FromDays(29), new DateTime(2028, 2, 1).GetDateTimeRange(DateTimeType.Month, 1));
        }

        [Fact]
        public void RoundsADateDownToItsQuarter()
        {
            // The eighth month falls in the third quarter, which starts on the first of the
            // seventh month.
            Assert.Equal(new DateTime(2026, 7, 1), new DateTime(2026, 8, 20, 9, 0, 0).EnsurePreDate(DateTimeType.Quarter));
        }
    }
}
