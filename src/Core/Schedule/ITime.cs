using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// A span of time.
    /// </summary>
    public interface ITime
    {
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        double TotalMilliseconds { get; set; }
    }
}
