/*
 * Event arguments naming the task node whose child nodes should be supplied.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper {
    public class RequestDataArgs:EventArgs {
        /// <summary>
        /// 请求传入该任务节点下的子节点集合。
        /// </summary>
        public ITaskDescriptor Item { get; set; }
    }
}
