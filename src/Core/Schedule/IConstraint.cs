namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// A link from the foreground task that a task depends on.
    /// </summary>
    public interface IConstraint<T>
    {
        T ForegroundTask { get; }
        ConstraintType ConstraintType { get; }
    }
}
