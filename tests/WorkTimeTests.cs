/*
 * Contrasts SimpleCalendar work time with the plain span of SimpleTimeImpl.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using Xunit;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Tests
{
    public class WorkTimeTests
    {
        [Fact]
        public void CountsBothEndDaysAndTheSpan()
        {
            DateTime start = new DateTime(2026, 5, 1);
            DateTime end = new DateTime(2026, 5, 3);
            var time = new SimpleTimeImpl { StartDate = start, EndDate = end };

            // From the first to the third the calendar counts three days, both ends included,
            // while TotalMilliseconds measures only the two days between.
            Assert.Equal(TimeSpan.FromDays(3), new SimpleCalendar().GetWorkTime(start, end));
            Assert.Equal(TimeSpan.FromDays(2).TotalMilliseconds, time.TotalMilliseconds);
        }
    }
}
