namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// A task with its name, resource and completion on a 0–100 scale.
    /// </summary>
    public interface ITask
    {
        TaskType TaskType { get; }
        string TaskName { get; set; }
        IResource Resource { get; set; }
        float PercentComplete { get; set; }
    }
}
