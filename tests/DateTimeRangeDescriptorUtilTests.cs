using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper;
using Xunit;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Tests
{
    public class DateTimeRangeDescriptorUtilTests
    {
        [Fact]
        public void PicksTheFirstStepAtLeastTheCellWidth()
        {
            // At one minute per pixel the first step of 60 pixels or more is one hour.
            IDateTimeDescriptor step = DateTimeRangeDescriptorUtil.GetDateTimeRangeDescriptor(60, 60000);

            Assert.Equal(DateTimeType.Hour, step.DateTimeType);
            Assert.Equal(1, step.Range);
        }

        [Fact]
        public void MovesAFitInTheSummaryTableOnByItsOffset()
        {
            IDateTimeDescriptor step = DateTimeRangeDescriptorUtil.GetDateTimeRangeDescriptor(
                DateTimeRangeDescriptorUtil.DefaultDateTimeRangeDescriptor2, 60, 1000);

            Assert.Equal(DateTimeType.Minute, step.DateTimeType);
            Assert.Equal(5, step.Range);
        }

        [Fact]
        public void GivesTheLastStepWhenNoneIsWideEnough()
        {
            IDateTimeDescriptor detail = DateTimeRangeDescriptorUtil.GetDateTimeRangeDescriptor(60, 1e15);
            IDateTimeDescriptor summary = DateTimeRangeDescriptorUtil.GetDateTimeRangeDescriptor(
                DateTimeRangeDescriptorUtil.DefaultDateTimeRangeDescriptor2, 60, 1e15);

            Assert.Equal(DateTimeType.Year, detail.DateTimeType);
            Assert.Equal(50, detail.Range);
            Assert.Equal(DateTimeType.Year, summary.DateTimeType);
            Assert.Equal(50, summary.Range);
        }

        [Fact]
        public void GivesTheZoomOfTheNextPreviousAndIndexedStep()
        {
            var table = DateTimeRangeDescriptorUtil.DefaultDateTimeRangeDescriptor;

            // One minute fits at zoom 1000, so the next step is five minutes: 300000 / 60.
            Assert.Equal(5000, DateTimeRangeDescriptorUtil.GetNextZoom(table, 60, 1000));
            // One hour fits at zoom 60000, so the previous step is thirty minutes: 1800000 / 60.
            Assert.Equal(30000, DateTimeRangeDescriptorUtil.GetPreZoom(table, 60, 60000));
            // Index 2 is the ten-minute step: 600000 / 60.
            Assert.Equal(10000, DateTimeRangeDescriptorUtil.GetZoomToIndex(table, 60, 2));
        }
    }
}
