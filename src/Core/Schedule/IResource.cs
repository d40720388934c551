namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// A resource that a task uses.
    /// </summary>
    public interface IResource
    {
        string Name { get; }
    }

    /// <summary>
    /// A person who works on a task.
    /// </summary>
    public class HumanResource : IResource
    {
        public HumanResource(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
