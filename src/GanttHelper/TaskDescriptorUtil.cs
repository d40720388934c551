/*
 * Builds task descriptors from XML. Each element becomes a clone of a template descriptor, with
 * its name, dates, resource and completion read from the element's attributes. The code reads
 * attrs by the fixed keys TASKNAME, STATEDATE, ENDDATE, RESOURCE and COMPLETE_PERCENT, and uses
 * their values as the attribute names. The flat converter keeps the elements as one list, while
 * the recursive one turns each element's child elements into that task's Children.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    /// <summary>
    /// 任务处理工具
    /// </summary>
    public static class TaskDescriptorUtil
    {
        /// <summary>
        /// 将XML元素集合转化为ITaskDescriptor集合
        /// </summary>
        /// <param name="elements">XML元素集合</param>
        /// <param name="descriptor">用来复制的ITaskDescriptor<c>descriptor</c></param>
        /// <param name="attrs">
        /// 需要读取的属性列表,key是属性名称,value是属性所占的
        /// 例如:</list>StartDate=1</list>表示，开始日期是读取元素的第二个属性
        /// list StartDate EndDate Resource PercentComplete TaskId TaskName TaskIndex
        /// </param>
        public static ObservableCollection<ITaskDescriptor> ConvertXElementsToTaskDescriptors(IEnumerable<XElement> elements, ITaskDescriptor descriptor, Dictionary<string, string> attrs)
        {
            ObservableCollection<ITaskDescriptor> tasks = new ObservableCollection<ITaskDescriptor>();

            foreach (XElement element in elements)
            {
                tasks.Add(ConvertXElementToTaskDescriptor(element, descriptor, attrs));
            }

            return tasks;
        }

        /// <summary>
        /// 将XElement对象转换为ITaskDescriptor对象列表
        /// </summary>
        /// <param name="element">XML元素对象</param>
        /// <param name="descriptor">用来复制的ITaskDescriptor对象</param>
        /// <param name="attrs">
        /// 需要读取的属性列表,key是属性名称,value是属性所占的
        /// 例如:</list>StartDate=1</list>表示，开始日期是读取元素的第二个属性
        /// list StartDate EndDate Resource PercentComplete TaskId TaskName TaskIndex
        /// </param>
        public static ITaskDescriptor ConvertXElementToTaskDescriptor(XElement element, ITaskDescriptor descriptor, Dictionary<string, string> attrs)
        {
            // Cloning gives each element its own task while keeping whatever else the template
            // holds.
            ITaskDescriptor task = descriptor.Clone();

            // A missing key throws KeyNotFoundException. An element lacking the named attribute
            // gets null from Attribute, so reading Value throws, which makes every listed
            // attribute required.
            XName xname = XName.Get(attrs["TASKNAME"]);
            task.TaskName = element.Attribute(xname).Value;

            xname = XName.Get(attrs["STATEDATE"]);
            // Convert.ToDateTime here and Convert.ToSingle below parse with the current culture.
            task.StartDate = Convert.ToDateTime(element.Attribute(xname).Value);

            xname = XName.Get(attrs["ENDDATE"]);
            task.EndDate = Convert.ToDateTime(element.Attribute(xname).Value);

            xname = XName.Get(attrs["RESOURCE"]);
            task.Resource = new HumanResource(element.Attribute(xname).Value);

            xname = XName.Get(attrs["COMPLETE_PERCENT"]);
            task.PercentComplete = Convert.ToSingle(element.Attribute(xname).Value);
            return task;
        }

        /// <summary>
        /// Recurrs the convert X elements to task descriptors.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="attrs">The attrs.</param>
        public static ObservableCollection<ITaskDescriptor> RecurrConvertXElementsToTaskDescriptors(IEnumerable<XElement> elements, ITaskDescriptor descriptor, Dictionary<string, string> attrs)
        {
            ObservableCollection<ITaskDescriptor> tasks = new ObservableCollection<ITaskDescriptor>();

            foreach (XElement element in elements)
            {
                ITaskDescriptor task = ConvertXElementToTaskDescriptor(element, descriptor, attrs);
                // Every child element is converted with the same template and attrs, so each must
                // carry the same attributes. An element with no children gets an empty collection.
                task.Children = RecurrConvertXElementsToTaskDescriptors(element.Elements(), descriptor, attrs);
                tasks.Add(task);
            }

            return tasks;
        }
    }
}
