using System.Windows;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper
{
    /// <summary>
    /// 表示一个图标集合
    /// </summary>
    public class IconRepresenter
    {
        /// <summary>
        /// 展开时的图标
        /// </summary>
        public FrameworkElement ExpandedIcon { get; set; }

        /// <summary>
        /// 关闭的时候的图标
        /// </summary>
        public FrameworkElement CollapseIcon { get; set; }
    }
}
