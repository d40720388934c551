/*
 * Declares the contract for a task entry, combining task and time data with change notification,
 * cloning and a parent/child hierarchy of the same type, and adding identity, display and tooltip
 * text, expand, selection and read-only flags, constraints, resources and a baseline time.
 */
using System.Collections.Generic;
using System.ComponentModel;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public interface ITaskDescriptor : ITask, ITime, INotifyPropertyChanged, ICloneable<ITaskDescriptor>, IHierarchicalData<ITaskDescriptor>
    {
        object UniqueId { get; set; }
        ITaskDescriptor Ghost { get; set; }
        string DisplayText { get; }
        string Description { get; set; }
        string Tooltip { get; }
        bool IsExpand { get; set; }
        bool IsSelected { get; set; }
        int TotalCountExClps { get; }
        bool EnableExpand { get; set; }
        bool ReadOnly { get; set; }
        /// <summary>
        /// Constraints has only a getter, so callers change this list in place and cannot replace
        /// it.
        /// </summary>
        List<IConstraint<ITaskDescriptor>> Constraints { get; }
        IEnumerable<IResource> Resources { get; }
        /// <summary>
        /// The baseline is an ITime kept apart from the task's own time and can be set on its own.
        /// </summary>
        ITime TimeBaseLine { get; set; }
    }

    public enum TaskEntryLayoutType
    {
        ByResouce,
        ByTask,
        ByTaskAndBaseLine,
        BySumaryAndDetail,
        Others
    }
}
