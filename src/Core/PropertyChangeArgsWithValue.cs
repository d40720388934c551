using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// Names a changed property with its old and new value.
    /// </summary>
    public class PropertyChangeArgsWithValue<T> : EventArgs
    {
        public string PropertyName { get; set; }
        public T OldValue { get; set; }
        public T NewValue { get; set; }
    }
}
