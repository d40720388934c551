namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    /// <summary>
    /// Renders one time-line cell; Data holds the cell's step and date.
    /// </summary>
    public interface ITimeLineEntryRenderer
    {
        IDateTimeDescriptor Data { get; set; }
    }
}
