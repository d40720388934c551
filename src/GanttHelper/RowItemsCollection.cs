using System.Collections.ObjectModel;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    /// <summary>
    /// The items of one display row.
    /// </summary>
    public class RowItemsCollection : ObservableCollection<TaskEntryLayoutItem>
    {
    }
}
