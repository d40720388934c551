namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// The unit of a time-scale step.
    /// </summary>
    public enum DateTimeType
    {
        Minute,
        Hour,
        WeekDay,
        Day,
        Week,
        Month,
        BigMonth,
        Quarter,
        Year
    }
}
