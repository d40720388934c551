/*
 * Lists the two view modes, GanttView and ResourceView.
 */
namespace MELVAVIA.NET.SH.Silverlight.Charts {
    public enum GanttViewType {
        GanttView,
        ResourceView
    }
}
