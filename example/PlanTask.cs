/*
 * Implements ITaskDescriptor with stored auto-properties, so the library's importer can fill a
 * task and its layouts can read it back. Only a few members compute anything. TotalMilliseconds
 * and the display properties derive from stored values on every read. TotalCountExClps recurses
 * through each expanded child's own count. Clone copies the stored values into a new instance,
 * whose constructor gives it fresh collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Example
{
    /// <summary>
    /// The caller's task: plain properties that the library's layouts and importer read and set.
    /// </summary>
    public class PlanTask : ITaskDescriptor
    {
        public PlanTask()
        {
            // Both collections start empty rather than null, so TotalCountExClps and other callers
            // can enumerate them at once; Constraints can be filled but not replaced from outside.
            Children = new ObservableCollection<ITaskDescriptor>();
            Constraints = new List<IConstraint<ITaskDescriptor>>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object UniqueId { get; set; }
        public TaskType TaskType { get; set; }
        public string TaskName { get; set; }
        public IResource Resource { get; set; }
        public float PercentComplete { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public ITaskDescriptor Ghost { get; set; }
        public string Description { get; set; }
        public bool IsExpand { get; set; }
        public bool IsSelected { get; set; }
        public bool EnableExpand { get; set; }
        public bool ReadOnly { get; set; }
        public ITime TimeBaseLine { get; set; }
        public ObservableCollection<ITaskDescriptor> Children { get; set; }
        public List<IConstraint<ITaskDescriptor>> Constraints { get; private set; }

        public double TotalMilliseconds
        {
            // Derived on each read, so assigning it has no effect; a two-day span gives 2 ×
            // 86,400,000 = 172,800,000, and an end before the start gives a negative value.
            get { return EndDate.Subtract(StartDate).TotalMilliseconds; }
            set { }
        }

        public string DisplayText
        {
            get { return TaskName; }
        }

        public string Tooltip
        {
            get { return Description; }
        }

        public IEnumerable<IResource> Resources
        {
            // A new one-element array on each read; it holds null when Resource is unset.
            get { return new IResource[] { Resource }; }
        }

        /// <summary>
        /// The descendant rows shown under this task: each child, and the rows of each expanded
        /// child.
        /// </summary>
        public int TotalCountExClps
        {
            get
            {
                int count = 0;
                foreach (ITaskDescriptor child in Children)
                {
                    // Each child counts itself once, and its own rows are added only when it is
                    // expanded, so a collapsed subtree adds one; an expanded child with two leaves
                    // plus a collapsed sibling gives 1 + 2 + 1 = 4.
                    count++;
                    if (child.IsExpand)
                        count += child.TotalCountExClps;
                }
                return count;
            }
        }

        /// <summary>
        /// Copies the task's own values; the copy starts with no children and no constraints.
        /// </summary>
        public ITaskDescriptor Clone()
        {
            // Resource, Ghost and TimeBaseLine are copied as references, so the copy shares those
            // objects with this task.
            return new PlanTask
            {
                UniqueId = UniqueId,
                TaskType = TaskType,
                TaskName = TaskName,
                Resource = Resource,
                PercentComplete = PercentComplete,
                StartDate = StartDate,
                EndDate = EndDate,
                Ghost = Ghost,
                Description = Description,
                IsExpand = IsExpand,
                IsSelected = IsSelected,
                EnableExpand = EnableExpand,
                ReadOnly = ReadOnly,
                TimeBaseLine = TimeBaseLine
            };
        }
    }
}
