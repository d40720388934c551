/*
 * Extension methods that treat DateTimeType as a time-scale unit. EnsurePreDate snaps a date down
 * to the start of its unit, and Add and Substract step a date by a number of units.
 * GetDateTimeRange measures how long a run of units lasts from a given date. IsUnChangeRange is
 * true just for the units whose length never depends on the date.
 */
using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// 时间辅助类
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// 确保时间格式正确
        /// </summary>
        public static DateTime EnsurePreDate(this DateTime date, DateTimeType type)
        {
            // Each case drops every field below the unit, giving midnight on the unit's first day
            // or the start of the hour or minute. A type with no case comes back unchanged, time
            // of day included.
            switch (type)
            {
                case DateTimeType.Year:
                    date = new DateTime(date.Year, 1, 1);
                    break;

                case DateTimeType.Quarter:
                    // (Month + 2) / 3 maps months 1-12 to quarters 1-4, and the next line turns
                    // that back into the quarter's first month. August gives (8 + 2) / 3 = 3, then
                    // (3 - 1) * 3 + 1 = 7, so 1 July.
                    int quarter = (date.Month + 2) / 3;
                    date = new DateTime(date.Year, (quarter - 1) * 3 + 1, 1);
                    break;

                case DateTimeType.Month:
                case DateTimeType.BigMonth:
                    date = new DateTime(date.Year, date.Month, 1);
                    break;

                case DateTimeType.Week:
                    // Weeks start on Sunday because DayOfWeek counts Sunday as 0. A Wednesday the
                    // 13th gives 13 - 3 = 10, the Sunday of the same month.
                    int subDay = date.Day - (int)date.DayOfWeek;
                    // When that Sunday lies in an earlier month, subDay is 0 or less, so the else
                    // branch counts from 1 January instead. Tuesday 2 March in a non-leap year is
                    // day 61, giving 61 - 2 - 1 = 58 days, which is 28 February. Early January can
                    // land in December of the year before.
                    if (subDay > 0)
                        date = new DateTime(date.Year, date.Month, subDay);
                    else
                        date = new DateTime(date.Year, 1, 1).AddDays(date.DayOfYear - (int)date.DayOfWeek - 1);
                    break;

                case DateTimeType.WeekDay:
                case DateTimeType.Day:
                    date = new DateTime(date.Year, date.Month, date.Day);
                    break;

                case DateTimeType.Hour:
                    date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    break;

                case DateTimeType.Minute:
                    date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                    break;
            }

            return date;
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        public static DateTime Add(this DateTime date, DateTimeType type, double number)
        {
            // Year, Quarter and Month round number to a whole count with Convert.ToInt32, which
            // rounds halves to even, so 2.5 months adds 2. The other units keep fractions, and a
            // type with no case counts milliseconds. AddMonths clamps the day, so 31 January plus
            // one month is the last day of February.
            switch (type)
            {
                case DateTimeType.Year:
                    date = date.AddYears(Convert.ToInt32(number));
                    break;

                case DateTimeType.Quarter:
                    date = date.AddMonths(3 * Convert.ToInt32(number));
                    break;

                case DateTimeType.Month:
                case DateTimeType.BigMonth:
                    date = date.AddMonths(Convert.ToInt32(number));
                    break;

                case DateTimeType.Week:
                    date = date.AddDays(7 * number);
                    break;

                case DateTimeType.WeekDay:
                case DateTimeType.Day:
                    date = date.AddDays(number);
                    break;

                case DateTimeType.Hour:
                    date = date.AddHours(number);
                    break;

                case DateTimeType.Minute:
                    date = date.AddMinutes(number);
                    break;

                default:
                    date = date.AddMilliseconds(number);
                    break;
            }

            return date;
        }

        /// <summary>
        /// 减去时间
        /// </summary>
        public static DateTime Substract(this DateTime date, DateTimeType type, double number)
        {
            // Mirrors Add with the count negated, keeping the same rounding and the same
            // millisecond fallback.
            switch (type)
            {
                case DateTimeType.Year:
                    date = date.AddYears(-Convert.ToInt32(number));
                    break;

                case DateTimeType.Quarter:
                    date = date.AddMonths(-3 * Convert.ToInt32(number));
                    break;

                case DateTimeType.Month:
                case DateTimeType.BigMonth:
                    date = date.AddMonths(-Convert.ToInt32(number));
                    break;

                case DateTimeType.Week:
                    date = date.AddDays(-7 * number);
                    break;

                case DateTimeType.WeekDay:
                case DateTimeType.Day:
                    date = date.AddDays(-number);
                    break;

                case DateTimeType.Hour:
                    date = date.AddHours(-number);
                    break;

                case DateTimeType.Minute:
                    date = date.AddMinutes(-number);
                    break;

                default:
                    date = date.AddMilliseconds(-number);
                    break;
            }

            return date;
        }

        /// <summary>
        /// 获取某个刻度中的时间范围,例如一天
        /// </summary>
        public static TimeSpan GetDateTimeRange(this DateTime date, DateTimeType type, int range)
        {
            DateTime tempDate = date;
            // Calendar units measure the real distance from date to date plus range units. One
            // Month from 1 February 2023 is 28 days, but from 1 March it is 31. Fixed units return
            // a constant span, and a type with no case gives zero.
            switch (type)
            {
                case DateTimeType.Year:
                    tempDate = date.AddYears(range);
                    break;

                case DateTimeType.Quarter:
                    tempDate = date.AddMonths(3 * range);
                    break;

                case DateTimeType.Month:
                case DateTimeType.BigMonth:
                    tempDate = date.AddMonths(range);
                    break;

                case DateTimeType.Week:
                    return new TimeSpan(range * 7, 0, 0, 0);

                case DateTimeType.WeekDay:
                case DateTimeType.Day:
                    return new TimeSpan(range, 0, 0, 0);

                case DateTimeType.Hour:
                    return new TimeSpan(range, 0, 0);

                case DateTimeType.Minute:
                    return new TimeSpan(0, range, 0);
            }

            return tempDate.Subtract(date);
        }

        /// <summary>
        /// judge is Unchange range
        /// </summary>
        public static bool IsUnChangeRange(this DateTimeType currentDateTimeType)
        {
            // False only for the four units that GetDateTimeRange measures from the calendar.
            return currentDateTimeType != DateTimeType.BigMonth &&
                currentDateTimeType != DateTimeType.Month &&
                currentDateTimeType != DateTimeType.Year &&
                currentDateTimeType != DateTimeType.Quarter;
        }
    }
}
