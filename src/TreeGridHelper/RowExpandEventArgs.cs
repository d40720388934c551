using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper
{
    /// <summary>
    /// Carries the expand or collapse of a row.
    /// </summary>
    public class RowExpandEventArgs : EventArgs
    {
    }
}
