/*
 * Reads the XML file named on the command line into a task tree through XmlDataSource and
 * TaskDescriptorUtil. It then prints the tree with indentation and SimpleCalendar work days,
 * followed by a summary band and a detail band of time-scale captions. Both bands share one zoom,
 * taken from the top task's length spread over ContentWidth pixels. Each band then picks its own
 * step from its own table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Linq;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper;
using MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Example
{
    /// <summary>
    /// Imports a task plan from XML and prints its task tree and its two time-scale bands.
    /// </summary>
    public static class Program
    {
        private const double ContentWidth = 800;
        private const double MinDateTimeRangeWidth = 60;

        public static int Main(string[] args)
        {
            // Returns 1 without reading anything when no path is given or the file does not exist.
            if (args.Length == 0 || !File.Exists(args[0]))
            {
                Console.WriteLine("usage: mono MELVAVIA.NET.SH.Silverlight.Charts.Example.exe <tasks.xml>");
                return 1;
            }

            XmlDataSource source = new XmlDataSource();
            source.Add(XElement.Load(args[0]));
            // The keys are the fixed names the converter looks up and the values are the XML
            // attribute names; a missing key makes the conversion throw KeyNotFoundException.
            source.Attributes.Add("TASKNAME", "name");
            source.Attributes.Add("STATEDATE", "start");
            source.Attributes.Add("ENDDATE", "end");
            source.Attributes.Add("RESOURCE", "resource");
            source.Attributes.Add("COMPLETE_PERCENT", "complete");
            ObservableCollection<ITaskDescriptor> tasks =
                TaskDescriptorUtil.RecurrConvertXElementsToTaskDescriptors(source.Elements(), new PlanTask(), source.Attributes);

            PrintTasks(tasks, 0, new SimpleCalendar());

            // The top task spans the plan; zoom is milliseconds per pixel over the content width.
            ITaskDescriptor plan = tasks[0];
            // A 53-day plan spans 4,579,200,000 ms, so zoom is 4,579,200,000 / 800 = 5,724,000 ms
            // per pixel; a file that yields no tasks makes tasks[0] throw.
            double zoom = plan.TotalMilliseconds / ContentWidth;
            PrintBand("summary", DateTimeRangeDescriptorUtil.DefaultDateTimeRangeDescriptor2, plan, zoom);
            PrintBand("detail", DateTimeRangeDescriptorUtil.DefaultDateTimeRangeDescriptor, plan, zoom);
            return 0;
        }

        private static void PrintTasks(IEnumerable<ITaskDescriptor> tasks, int level, ICalendar calendar)
        {
            foreach (ITaskDescriptor task in tasks)
            {
                // A task with no resource makes task.Resource.Name throw NullReferenceException;
                // work days come from the calendar, which counts both end days.
                Console.WriteLine("{0}{1}  {2:yyyy-MM-dd} - {3:yyyy-MM-dd}  {4}  {5}%  {6} days of work",
                                  new string(' ', 2 * level), task.TaskName, task.StartDate, task.EndDate,
                                  task.Resource.Name, task.PercentComplete,
                                  calendar.GetWorkTime(task.StartDate, task.EndDate).TotalDays);
                // Each level of depth indents two more spaces.
                PrintTasks(task.Children, level + 1, calendar);
            }
        }

        private static void PrintBand(string name, Dictionary<IDateTimeDescriptor, int> table, ITime span, double zoom)
        {
            IDateTimeDescriptor step = DateTimeRangeDescriptorUtil.GetDateTimeRangeDescriptor(table, MinDateTimeRangeWidth, zoom);
            List<string> captions = new List<string>();
            // Because the start is rounded down to the step's unit, the first caption can fall
            // before the plan start; the loop ends at the first date not before EndDate.
            for (DateTime date = span.StartDate.EnsurePreDate(step.DateTimeType); date < span.EndDate; date = date.Add(step.DateTimeType, step.Range))
            {
                // Each caption uses its own copy, so setting Date never changes the chosen step.
                IDateTimeDescriptor cell = step.Clone();
                cell.Date = date;
                captions.Add(cell.DisplayText);
            }
            Console.WriteLine("{0} band, step {1} {2}: {3}", name, step.Range, step.DateTimeType, string.Join(" | ", captions.ToArray()));
        }
    }
}
