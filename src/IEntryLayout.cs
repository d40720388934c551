using MELVAVIA.NET.SH.Silverlight.Charts.Core;

namespace MELVAVIA.NET.SH.Silverlight.Charts
{
    /// <summary>
    /// A layout of items of type T arranged in display rows of type R.
    /// </summary>
    public interface IEntryLayout<T, R> : ILayout<T>
    {
    }
}
