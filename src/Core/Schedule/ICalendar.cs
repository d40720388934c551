using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// Gives the work time between two dates.
    /// </summary>
    public interface ICalendar
    {
        TimeSpan GetWorkTime(DateTime start, DateTime end);
    }
}
