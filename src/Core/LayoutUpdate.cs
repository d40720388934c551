using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// Handles the update of a layout.
    /// </summary>
    public delegate void LayoutUpdate(object sender, LayoutUpdateEventArgs args);

    /// <summary>
    /// Carries the layout that was updated.
    /// </summary>
    public class LayoutUpdateEventArgs : EventArgs
    {
        public LayoutUpdateEventArgs(object layout)
        {
            Layout = layout;
        }

        public object Layout { get; private set; }
    }
}
