using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    /// <summary>
    /// Lays out the cells of one time-line band from StartDate to EndDate, with the step that
    /// keeps each cell at least MinDateTimeRangeWidth pixels wide.
    /// </summary>
    public class TimeLineLayout : TimeLayout<TimeLineLayoutItem>
    {
        /// <summary>
        /// Identifies the <see cref="MinDateTimeRangeWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinDateTimeRangeWidthProperty =
            DependencyProperty.Register("MinDateTimeRangeWidth", typeof(double), typeof(TimeLineLayout), new PropertyMetadata(60d));

        public TimeLineLayout()
        {
            Items = new ObservableCollection<TimeLineLayoutItem>();
        }

        /// <summary>
        /// The narrowest cell, in pixels.
        /// </summary>
        public double MinDateTimeRangeWidth
        {
            get { return (double)GetValue(MinDateTimeRangeWidthProperty); }
            set { SetValue(MinDateTimeRangeWidthProperty, value); }
        }

        public Dictionary<IDateTimeDescriptor, int> DateTimeDescriptors { get; set; }

        public DateTimeType CurrentDateTimeType { get; set; }

        /// <summary>
        /// Builds one item per step from StartDate rounded down to the step, then hands the layout
        /// on. X and Width are in milliseconds.
        /// </summary>
        public override void Update()
        {
            Items.Clear();
            IDateTimeDescriptor step = DateTimeRangeDescriptorUtil.GetDateTimeRangeDescriptor(DateTimeDescriptors, MinDateTimeRangeWidth, Zoom);
            CurrentDateTimeType = step.DateTimeType;
            for (DateTime date = StartDate.EnsurePreDate(step.DateTimeType); date < EndDate; date = date.Add(step.DateTimeType, step.Range))
            {
                IDateTimeDescriptor data = step.Clone();
                data.Date = date;
                Items.Add(new TimeLineLayoutItem
                {
                    Data = data,
                    X = date.Subtract(StartDate).TotalMilliseconds,
                    Width = data.DateTimeRange.TotalMilliseconds,
                    Y = 0,
                    Height = ViewPortHeight
                });
            }
            base.Update();
        }
    }
}
