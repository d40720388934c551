/*
 * Declares a clonable time-line descriptor made of a settable date, a range count and a
 * DateTimeType, with a read-only TimeSpan and read-only display text.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    public interface IDateTimeDescriptor : ICloneable<IDateTimeDescriptor>
    {
        DateTime Date { get; set; }
        int Range { get; set; }
        DateTimeType DateTimeType { get; set; }
        TimeSpan DateTimeRange { get; }
        string DisplayText { get; }
        object Description { get; set; }
    }
}
