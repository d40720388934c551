using System.Windows.Controls;

namespace MELVAVIA.NET.SH.Silverlight.Charts
{
    /// <summary>
    /// Base class of the chart controls.
    /// </summary>
    public class Chart : Control
    {
    }
}
