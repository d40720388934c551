/*
 * Checks the DisplayText of detail and summary time-scale cells built from a step unit and a date.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper;
using Xunit;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Tests
{
    public class CaptionTests
    {
        [Fact]
        public void ShowsADetailCellWithItsPattern()
        {
            // At ten o'clock the detail hour pattern HH gives just the two-digit hour.
            var cell = new SimpleDateTimeDescriptor(1, DateTimeType.Hour) { Date = new DateTime(2026, 5, 13, 10, 0, 0) };

            Assert.Equal("10", cell.DisplayText);
        }

        [Fact]
        public void ShowsAQuarterWithItsNumber()
        {
            // Month five falls in the second quarter; the expected text is the year, core.Year,
            // the number 2 and core.Quater.
            var cell = new SimpleDateTimeDescriptor(1, DateTimeType.Quarter) { Date = new DateTime(2026, 5, 13) };

            Assert.Equal("2026年2季度", cell.DisplayText);
        }

        [Fact]
        public void ShowsASummaryDayWithItsFullDate()
        {
            // The summary day cell uses the full year-month-day pattern.
            var cell = new SimpleDateTimeDescriptor2(1, DateTimeType.Day) { Date = new DateTime(2026, 5, 13) };

            Assert.Equal("2026-05-13", cell.DisplayText);
        }
    }
}
