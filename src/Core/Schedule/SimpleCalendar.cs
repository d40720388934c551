/*
 * Work time is end minus start plus one day, so equal start and end dates give one day.
 */
using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// 简单的日历设置
    /// </summary>
    public class SimpleCalendar : ICalendar
    {
        #region ICalendar Members

        public TimeSpan GetWorkTime(DateTime start, DateTime end)
        {
            return end - start + TimeSpan.FromDays(1);
        }

        #endregion ICalendar Members
    }
}
