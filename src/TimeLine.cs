/*
 * A chart control that shows a date range as two stacked timelines, summary and detail. Its
 * constructor creates one TimeLineLayout for each and binds both to the same properties of the
 * control. Dates, sizes and scroll position set here therefore reach both layouts, and two-way
 * values written by one layout flow back to the control and on to the other. OnApplyTemplate gives
 * each layout its table of date-time descriptors and wires each layout's OnLayoutUpdate event to
 * the TimeLineViewer template part of the same role. Measuring sizes each viewer to one timeline's
 * height and the control to both.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using System.Windows.Data;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;


namespace MELVAVIA.NET.SH.Silverlight.Charts
{
    public class TimeLine : Chart
    {

        #region  Privates
        public static DependencyProperty ContentHeightProperty = DependencyProperty.Register("ContentHeight", typeof(double), typeof(TimeLine), new PropertyMetadata((double)(20)));
        public static DependencyProperty ContentWidthProperty = DependencyProperty.Register("ContentWidth", typeof(double), typeof(TimeLine), new PropertyMetadata((double)(5000)));
        public static DependencyProperty ViewPortHeightPerTimeLineProperty = DependencyProperty.Register("ViewPortHeightPerTimeLine", typeof(double), typeof(TimeLine), new PropertyMetadata((double)(20)));
        public static DependencyProperty ViewPortWidthProperty = DependencyProperty.Register("ViewPortWidth", typeof(double), typeof(TimeLine), new PropertyMetadata((double)(1000)));
        public static DependencyProperty XPositionProperty = DependencyProperty.Register("XPosition", typeof(double), typeof(TimeLine), new PropertyMetadata((double)(0)));
        /// <summary>
        /// These defaults are computed once, when the type registers the properties. Every TimeLine
        /// not given dates therefore starts at that same moment and ends one month later, not at
        /// the time the instance was created.
        /// </summary>
        public static DependencyProperty StartDateProperty = DependencyProperty.Register("StartDate", typeof(DateTime), typeof(TimeLine), new PropertyMetadata(DateTime.Now));
        public static DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate", typeof(DateTime), typeof(TimeLine), new PropertyMetadata(DateTime.Now.AddMonths(1)));
        /// <summary>
        /// No default layout is shared: each TimeLine creates its own two layouts in its constructor.
        /// </summary>
        public static DependencyProperty SummaryLayoutProperty = DependencyProperty.Register("SummaryLayout", typeof(TimeLineLayout), typeof(TimeLine), new PropertyMetadata(null));
        public static DependencyProperty DetailLayoutProperty = DependencyProperty.Register("DetailLayout", typeof(TimeLineLayout), typeof(TimeLine), new PropertyMetadata(null));
        public static readonly DependencyProperty MinDateTimeRangeWidthProperty = DependencyProperty.Register("MinDateTimeRangeWidth", typeof(double), typeof(TimeLine), new PropertyMetadata((double)(60)));
       
        TimeLineViewer _viewer;
        double _contentWidthOffSet;
        #endregion

        #region Properties

        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }
        public double MinDateTimeRangeWidth
        {
            get { return (double)GetValue(MinDateTimeRangeWidthProperty); }
            set { SetValue(MinDateTimeRangeWidthProperty, value); }
        }

        /// <summary>
        /// Two timelines are stacked, so at the default of 20 per timeline the viewport is 40 high.
        /// </summary>
        public double ViewPortHeight { get { return 2 * ViewPortHeightPerTimeLine; } }
        public double ViewPortHeightPerTimeLine
        {
            get { return (double)GetValue(ViewPortHeightPerTimeLineProperty); }
            set { SetValue(ViewPortHeightPerTimeLineProperty, value); }
        }
        public double ViewPortWidth
        {
            get { return (double)GetValue(ViewPortWidthProperty); }
            set { SetValue(ViewPortWidthProperty, value); }
        }
        public double ContentHeight
        {
            get { return (double)GetValue(ContentHeightProperty); }
            set { SetValue(ContentHeightProperty, value); }
        }
        public double ContentWidth
        {
            get { return (double)GetValue(ContentWidthProperty); }
            set { SetValue(ContentWidthProperty, value); }
        }
        public double XPosition
        {
            get { return (double)GetValue(XPositionProperty); }
            set { SetValue(XPositionProperty, value); }
        }
        /// <summary>
        /// Length of the range in milliseconds. One day gives 86,400,000, and an EndDate earlier
        /// than StartDate gives a negative value.
        /// </summary>
        public double TotalMilliseconds { get { return EndDate.Subtract(StartDate).TotalMilliseconds; } }
        /// <summary>
        /// Read from the summary layout only.
        /// </summary>
        public double Zoom {
            get { return SummaryLayout.Zoom; }
        }

        Dictionary<IDateTimeDescriptor, int > _summaryDT;
        /// <summary>
        /// Only stored here. A dictionary set here reaches the summary layout at the next
        /// OnApplyTemplate, which also substitutes a default table when this is null.
        /// </summary>
        public Dictionary<IDateTimeDescriptor, int> SummaryDateTimeDescriptors
        {
            get { return _summaryDT; }
            set { _summaryDT = value; }
        }

        Dictionary<IDateTimeDescriptor, int > _detailDT;
        /// <summary>
        /// Works like the summary table, but the detail layout receives it and gets its own default
        /// table.
        /// </summary>
        public Dictionary<IDateTimeDescriptor, int> DetailDateTimeDescriptors
        {
            get { return _detailDT; }
            set { _detailDT = value; }
        }

        /// <summary>
        /// Needs the template applied, because both viewers come from it. The setter gives both
        /// viewers the same type, and the getter reads the summary viewer.
        /// </summary>
        public Type ItemRendererProvider {
            get { return SummaryTimeLineViewer.ItemRendererProvider; }
            set { DetailTimeLineViewer.ItemRendererProvider = SummaryTimeLineViewer.ItemRendererProvider = value; }
        }
        #endregion
        private void Viewer_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        public TimeLineLayout SummaryLayout
        {
            get { return (TimeLineLayout)GetValue(SummaryLayoutProperty); }
            set { SetValue(SummaryLayoutProperty, value); }
        }

        public TimeLineLayout DetailLayout
        {
            get { return (TimeLineLayout)GetValue(DetailLayoutProperty); }
            set { SetValue(DetailLayoutProperty, value); }
        }
        #region Viewer
        protected TimeLineViewer SummaryTimeLineViewer { get; set; }
        protected TimeLineViewer DetailTimeLineViewer { get; set; }

        #endregion
        /// <summary>
        /// Each Binding object is shared by both layouts, so one property of this control drives
        /// the matching property on both. StartDate, EndDate and MinDateTimeRangeWidth follow the
        /// control one way.
        /// </summary>
        public TimeLine()
        {
            DefaultStyleKey = typeof(TimeLine);
            SummaryLayout = new TimeLineLayout();
            DetailLayout = new TimeLineLayout();
            Binding startDateBinding =  new Binding("StartDate");
            startDateBinding.Source = this;
            startDateBinding.Mode = BindingMode.OneWay;
            SummaryLayout.SetBinding(TimeLineLayout.StartDateProperty, startDateBinding);
            DetailLayout.SetBinding(TimeLineLayout.StartDateProperty, startDateBinding);
            

            Binding endDateBinding = new Binding("EndDate");
            endDateBinding.Source = this;
            endDateBinding.Mode = BindingMode.OneWay;
            SummaryLayout.SetBinding(TimeLineLayout.EndDateProperty, endDateBinding);
            DetailLayout.SetBinding(TimeLineLayout.EndDateProperty, endDateBinding);



            // OneTime: the layouts take ContentHeight only when bound, and later changes here do
            // not reach them.
            Binding contentHeightBinding = new Binding("ContentHeight");
            contentHeightBinding.Source = this;
            contentHeightBinding.Mode = BindingMode.OneTime;
            SummaryLayout.SetBinding(TimeLineLayout.ContentHeightProperty, contentHeightBinding);
            DetailLayout.SetBinding(TimeLineLayout.ContentHeightProperty, contentHeightBinding);


            // TwoWay with both layouts bound to one source: a width written by either layout comes
            // back to ContentWidth and from there reaches the other layout.
            Binding contentWidthBinding = new Binding("ContentWidth");
            contentWidthBinding.Source = this;
            contentWidthBinding.Mode = BindingMode.TwoWay;
            SummaryLayout.SetBinding(TimeLineLayout.ContentWidthProperty, contentWidthBinding);
            DetailLayout.SetBinding(TimeLineLayout.ContentWidthProperty, contentWidthBinding);


            // Each layout's ViewPortHeight is bound to the height of one timeline, not to the
            // control's combined ViewPortHeight.
            Binding viewPortHeightBinding = new Binding("ViewPortHeightPerTimeLine");
            viewPortHeightBinding.Source = this;
            viewPortHeightBinding.Mode = BindingMode.OneWay;
            SummaryLayout.SetBinding(TimeLineLayout.ViewPortHeightProperty, viewPortHeightBinding);
            DetailLayout.SetBinding(TimeLineLayout.ViewPortHeightProperty, viewPortHeightBinding);


            Binding viewPortWidthBinding = new Binding("ViewPortWidth");
            viewPortWidthBinding.Source = this;
            viewPortWidthBinding.Mode = BindingMode.OneWay;
            SummaryLayout.SetBinding(TimeLineLayout.ViewPortWidthProperty, viewPortWidthBinding);
            DetailLayout.SetBinding(TimeLineLayout.ViewPortWidthProperty, viewPortWidthBinding);



            // TwoWay, so a scroll position written by either layout keeps the control and the
            // other layout in step.
            Binding xPositionBinding = new Binding("XPosition");
            xPositionBinding.Source = this;
            xPositionBinding.Mode = BindingMode.TwoWay;
            SummaryLayout.SetBinding(TimeLineLayout.XPositionProperty, xPositionBinding);
            DetailLayout.SetBinding(TimeLineLayout.XPositionProperty, xPositionBinding);

            Binding minDateTimeRangeWidthBinding = new Binding("MinDateTimeRangeWidth");
            minDateTimeRangeWidthBinding.Source = this;
            minDateTimeRangeWidthBinding.Mode = BindingMode.OneWay;
            SummaryLayout.SetBinding(TimeLineLayout.MinDateTimeRangeWidthProperty, minDateTimeRangeWidthBinding);
            DetailLayout.SetBinding(TimeLineLayout.MinDateTimeRangeWidthProperty, minDateTimeRangeWidthBinding);
        }

        /// <summary>
        /// Any OnLayoutUpdate events the layouts raise reach the viewers subscribed in
        /// OnApplyTemplate.
        /// </summary>
        public void Update()
        {
            SummaryLayout.Update();
            DetailLayout.Update();
        }

        /// <summary>
        /// Descriptor tables are handed to the layouts before the viewers are subscribed. The
        /// template must contain TimeLineViewer parts named "SummaryTimeLine" and "DetailTimeLine";
        /// a missing one leaves null, and subscribing its handler then throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (SummaryDateTimeDescriptors == null) SummaryDateTimeDescriptors =DateTimeRangeDescriptorUtil.DefaultDateTimeRangeDescriptor2;
            SummaryLayout.DateTimeDescriptors = SummaryDateTimeDescriptors;
            
            if (DetailDateTimeDescriptors == null) DetailDateTimeDescriptors = DateTimeRangeDescriptorUtil.DefaultDateTimeRangeDescriptor;
            DetailLayout.DateTimeDescriptors =  DetailDateTimeDescriptors;


            // A template applied again drops the handlers of the viewers it replaces.
            if (SummaryTimeLineViewer != null)
                SummaryLayout.OnLayoutUpdate -= this.SummaryTimeLineViewer.OnUpdate;
            if (DetailTimeLineViewer != null)
                DetailLayout.OnLayoutUpdate -= this.DetailTimeLineViewer.OnUpdate;
            SummaryTimeLineViewer  = GetTemplateChild("SummaryTimeLine") as TimeLineViewer;
            DetailTimeLineViewer = GetTemplateChild("DetailTimeLine") as TimeLineViewer;
            SummaryLayout.OnLayoutUpdate += this.SummaryTimeLineViewer.OnUpdate;
            DetailLayout.OnLayoutUpdate += this.DetailTimeLineViewer.OnUpdate;
        }

        /// <summary>
        /// Requires the template to have been applied. Runs Update first if the summary viewer has
        /// no Layout yet. Each viewer is measured at ViewPortWidth by one timeline's height, 1000 ×
        /// 20 at the defaults, and the base at the full 1000 × 40. The size offered by the parent
        /// is not used.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (SummaryTimeLineViewer.Layout == null)
                Update();
            Size size = new Size(ViewPortWidth, ViewPortHeightPerTimeLine);
            SummaryTimeLineViewer.Measure(size);
            DetailTimeLineViewer.Measure(size);
            return base.MeasureOverride(new Size(ViewPortWidth, ViewPortHeight));
        }
    }
}
