namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// The sizes and scroll position of a layout's view port and content.
    /// </summary>
    public interface ILayoutProvider
    {
        double ViewPortHeight { get; set; }
        double ViewPortWidth { get; set; }
        double ContentHeight { get; set; }
        double ContentWidth { get; set; }
        double XPosition { get; set; }
        double YPosition { get; set; }
        bool HasStartDate { get; set; }
        bool HasEndDate { get; set; }
    }
}
