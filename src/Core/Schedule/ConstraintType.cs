namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// The link between two tasks: which end of the foreground task meets which end of the task.
    /// </summary>
    public enum ConstraintType
    {
        FS,
        FF,
        SS,
        SF
    }
}
