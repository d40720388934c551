namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// The kind of a task, which chooses its bar and its icons.
    /// </summary>
    public enum TaskType
    {
        Task,
        MileStone,
        Milestone,
        Parent,
        Project,
        ProjectSummary,
        Summary,
        SummaryTask,
        WorkPackage,
        PlanningPackage,
        ControlAccount,
        ControlAccountPlan
    }
}
