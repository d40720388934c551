using System.Collections.ObjectModel;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// A node of a tree that holds its child nodes.
    /// </summary>
    public interface IHierarchicalData<T>
    {
        ObservableCollection<T> Children { get; set; }
    }
}
