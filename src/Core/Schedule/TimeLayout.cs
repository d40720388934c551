#region

using System;
using System.Windows;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;

#endregion

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule
{
    /// <summary>
    /// Layout over the span from StartDate to EndDate, where zoom is milliseconds per content unit
    /// and ContentWidth = span / zoom.
    /// </summary>
    public abstract class TimeLayout<T> : Layout<T>, ITime, ILayoutProvider
    {
        #region Static Fields

        /// <summary>
        /// Identifies the <see cref="EndDate"/> dependency property.
        /// </summary>
        public static DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof (DateTime), typeof (TimeLayout<T>),
                                        new PropertyMetadata(DateTime.Now));

        /// <summary>
        /// Identifies the <see cref="StartDate"/> dependency property.
        /// </summary>
        public static DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof (DateTime), typeof (TimeLayout<T>),
                                        new PropertyMetadata(DateTime.Now));

        #endregion

        #region Fields

        private EventHandler<PropertyChangeArgsWithValue<double>> zoomChanged;

        #endregion

        #region ITime Members

        /// <summary>
        /// Gets or sets the StartTime.
        /// </summary>
        /// <value>The start time of the <see cref="Layout{T}"/>.</value>
        public DateTime StartDate
        {
            get { return (DateTime) GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the end date of the <see cref="Layout{T}"/>.
        /// </summary>
        /// <value>The end date of the  <see cref="Layout{T}"/>.</value>
        public DateTime EndDate
        {
            get { return (DateTime) GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the total TotalMilliseconds of the  <see cref="Layout{T}"/>.
        /// </summary>
        /// <value>The total date time range.</value>
        public double TotalMilliseconds
        {
            // Negative when EndDate is before StartDate. The setter ignores any value it is given.
            get { return (EndDate.Subtract(StartDate).TotalMilliseconds); }
            set { }
        }

        /// <summary>
        /// Gets or sets the zoom.
        /// </summary>
        /// <value>The zoom.</value>
        public double Zoom
        {
            // Derived from ContentWidth, so it changes when the dates change even if the width
            // stays the same.
            get { return GetZoom(ContentWidth); }
            set
            {
                // ZoomChanged is raised here before ContentWidth is updated, and raised again by
                // the width callback, so a single change reaches handlers twice.
                if (zoomChanged != null)
                    zoomChanged(this,
                                new PropertyChangeArgsWithValue<double>
                                    {PropertyName = "Zoom", NewValue = value, OldValue = Zoom});
                // Example: a span of one day (86400000 ms) at zoom 60000 gives a width of 1440. A
                // zoom of 0 makes the width infinite.
                ContentWidth = TotalMilliseconds/value;
            }
        }

        #endregion

        private double GetZoom(double contentWidth)
        {
            // A width of 0 gives a zoom of 0 rather than an infinite value.
            if (contentWidth == 0)

                return 0;
            else

                return TotalMilliseconds/contentWidth;
        }

        /// <summary>
        /// Methods the PropertyChangeCallBack responds to the ContentWidthProperty
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        protected override void ContentWidthPropertyChanged(DependencyObject sender,
                                                            DependencyPropertyChangedEventArgs args)
        {
            if (zoomChanged != null)
                zoomChanged(sender,
                            new PropertyChangeArgsWithValue<double>
                                {
                                    PropertyName = TimeLayout<T>.CONTENT_WIDTH_PROPERTY,
                                    NewValue = GetZoom((double) args.NewValue),
                                    OldValue = GetZoom((double) args.OldValue)
                                });
        }

        public event EventHandler<PropertyChangeArgsWithValue<double>> ZoomChanged
        {
            add { zoomChanged += value; }
            remove { zoomChanged -= value; }
        }
       
        #region ILayoutProvider Members
        public bool HasStartDate 
        { get; set; }

        public bool HasEndDate
        { get; set; }

         #endregion
    }
}
