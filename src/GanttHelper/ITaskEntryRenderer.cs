/*
 * Contract for an object that holds one ITaskDescriptor and a selected flag.
 */
namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper {
    public interface ITaskEntryRenderer {
        ITaskDescriptor Data { get; set; }
        bool Selected { get; set; }
    }
}
