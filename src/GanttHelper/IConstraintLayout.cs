using System.Collections.ObjectModel;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    /// <summary>
    /// A layout that places the links between task bars.
    /// </summary>
    public interface IConstraintLayout
    {
        ObservableCollection<ConstrainLayoutItem> ConstraintItems { get; set; }
        void AddConstraint();
        void RemoveConstraint();
        TaskEntryLayoutType EntryLayoutType { get; set; }
    }

    /// <summary>
    /// The constraint that a link shows.
    /// </summary>
    public interface IConstraintDescriptor
    {
    }
}
