/*
 * Holds one IconRepresenter per task type and lets a caller pick the icons for a task's type. Each
 * property is a plain settable slot with no default, so an unset one makes GetIconByTaskType
 * return null. The lookup reads the properties at call time, so reassigning one changes what later
 * calls return.
 */
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper
{
    /// <summary>
    /// 任务展开器数据
    /// </summary>
    public class TaskIconDataContext
    {
        /// <summary>
        /// Control Account Plan
        /// </summary>
        public IconRepresenter ControlAccountPlan { get; set; }

        /// <summary>
        /// Control Account
        /// </summary>
        public IconRepresenter ControlAccount { get; set; }

        /// <summary>
        /// Planning Package
        /// </summary>
        public IconRepresenter PlanningPackage { get; set; }

        /// <summary>
        /// Work Package
        /// </summary>
        public IconRepresenter WorkPackage { get; set; }

        /// <summary>
        /// Milestone
        /// </summary>
        public IconRepresenter Milestone { get; set; }

        /// <summary>
        /// Summary Task
        /// </summary>
        public IconRepresenter SummaryTask { get; set; }

        /// <summary>
        /// Task
        /// </summary>
        public IconRepresenter Task { get; set; }

        /// <summary>
        /// 根据任务类型获得图标/
        /// </summary>
        /// <param name="taskType">The task type.</param>
        public IconRepresenter GetIconByTaskType(TaskType taskType)
        {
            // Each named TaskType returns its own property. Any other value, such as an undefined
            // number cast to TaskType, falls back to the SummaryTask icons, so SummaryTask also
            // serves as the default.
            switch (taskType)
            {
                case TaskType.ControlAccount:
                    return ControlAccount;
                case TaskType.ControlAccountPlan:
                    return ControlAccountPlan;
                case TaskType.Milestone:
                    return Milestone;
                case TaskType.PlanningPackage:
                    return PlanningPackage;
                case TaskType.SummaryTask:
                    return SummaryTask;
                case TaskType.WorkPackage:
                    return WorkPackage;
                case TaskType.Task:
                    return Task;
                default:
                    return SummaryTask;
            }
        }
    }
}
