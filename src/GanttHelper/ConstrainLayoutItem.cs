using System.Windows;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    /// <summary>
    /// 约束显示对象
    /// </summary>
    public class ConstrainLayoutItem: ICloneable<ConstrainLayoutItem>
    {
        /// <summary>
        /// 开始坐标
        /// </summary>
        public Point StartPoint { get; set; }

        /// <summary>
        /// 结束坐标
        /// </summary>
        public Point EndPoint { get; set; }

        /// <summary>
        /// 约束对象
        /// </summary>
        public IConstraintDescriptor Data { get; set; }

        #region ICloneable<ConstrainLayoutItem> Members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public ConstrainLayoutItem Clone()
        {
            // Returns a new item with the same points and the same Data.
            return new ConstrainLayoutItem
            {
                StartPoint = StartPoint,
                EndPoint = EndPoint,
                Data = Data
            };
        }

        #endregion
    }
}
