/*
 * Checks how TaskDescriptorUtil turns XML elements into PlanTask trees through the attribute
 * mapping. The recursive form reads nested elements as children. The flat form reads only the
 * given elements. A missing mapping key makes the conversion throw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Example;
using MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper;
using Xunit;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Tests
{
    public class TaskImportTests
    {
        private static XmlDataSource Load()
        {
            XmlDataSource source = new XmlDataSource();
            // One parent element holds two child elements; dates are year-month-day text and
            // completion is a whole number.
            source.Add(XElement.Parse(
                "<task name='Plan' start='2026-03-02' end='2026-04-24' resource='Li Wei' complete='45'>" +
                "<task name='Design' start='2026-03-02' end='2026-03-20' resource='Chen Jing' complete='80' />" +
                "<task name='Build' start='2026-03-23' end='2026-04-24' resource='Wang Lei' complete='30' />" +
                "</task>"));
            // This is the same mapping as in the example program.
            source.Attributes.Add("TASKNAME", "name");
            source.Attributes.Add("STATEDATE", "start");
            source.Attributes.Add("ENDDATE", "end");
            source.Attributes.Add("RESOURCE", "resource");
            source.Attributes.Add("COMPLETE_PERCENT", "complete");
            return source;
        }

        [Fact]
        public void ReadsATwoLevelPlanAsATree()
        {
            XmlDataSource source = Load();

            ObservableCollection<ITaskDescriptor> tasks =
                TaskDescriptorUtil.RecurrConvertXElementsToTaskDescriptors(source.Elements(), new PlanTask(), source.Attributes);

            // Only the top element is in the result, with its children below it in document order.
            ITaskDescriptor plan = Assert.Single(tasks);
            Assert.Equal("Plan", plan.TaskName);
            Assert.Equal(new DateTime(2026, 3, 2), plan.StartDate);
            Assert.Equal(new DateTime(2026, 4, 24), plan.EndDate);
            Assert.Equal("Li Wei", plan.Resource.Name);
            // The complete attribute arrives as a float on the 0–100 scale, here 45.
            Assert.Equal(45f, plan.PercentComplete);
            Assert.Equal(new[] { "Design", "Build" }, plan.Children.Select(t => t.TaskName));
            Assert.Equal("Wang Lei", plan.Children[1].Resource.Name);
            Assert.Equal(30f, plan.Children[1].PercentComplete);
            // A leaf still gets an empty Children collection, not null.
            Assert.Empty(plan.Children[1].Children);
        }

        [Fact]
        public void ReadsOnlyTheGivenElementsWhenFlat()
        {
            XmlDataSource source = Load();

            ObservableCollection<ITaskDescriptor> tasks =
                TaskDescriptorUtil.ConvertXElementsToTaskDescriptors(source.Elements(), new PlanTask(), source.Attributes);

            // The flat converter reads just the top element, so the nested tasks are not added as
            // its children.
            Assert.Equal("Plan", Assert.Single(tasks).TaskName);
            Assert.Empty(tasks[0].Children);
        }

        [Fact]
        public void RefusesAMappingWithoutAKey()
        {
            XmlDataSource source = Load();
            // Without the RESOURCE key the lookup fails, even though every element has a resource
            // attribute.
            source.Attributes.Remove("RESOURCE");

            Assert.Throws<KeyNotFoundException>(() =>
                TaskDescriptorUtil.RecurrConvertXElementsToTaskDescriptors(source.Elements(), new PlanTask(), source.Attributes));
        }
    }
}
