using System.Collections.ObjectModel;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// A layout that holds the items it places.
    /// </summary>
    public interface ILayout<T>
    {
        ObservableCollection<T> Items { get; set; }
    }
}
