namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// An object that makes a typed copy of itself.
    /// </summary>
    public interface ICloneable<T>
    {
        T Clone();
    }
}
