/*
 * Base Silverlight control for Gantt task entry renderers that stores the task data and a
 * selection flag as dependency properties. When Data changes, the static callback passes the
 * change to the instance method, which raises PropertyChanged for "Data" so listeners using
 * INotifyPropertyChanged are notified. Selected raises no such event.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    /// <summary>
    /// Abstract class for each taskentryrenderer
    /// </summary>
    public class AbstractTaskEntryRenderer:Control,ITaskEntryRenderer,INotifyPropertyChanged
    {
        #region STATIC

        /// <summary>
        /// Registered with a change callback but no default value, so Data reads as null until it
        /// is set.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(ITaskDescriptor), typeof(AbstractTaskEntryRenderer),
                new PropertyMetadata(new PropertyChangedCallback(DataChanged)));

        /// <summary>
        /// Forward a change of the task data to the renderer
        /// </summary>
        protected static void DataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The type check makes sure the cast only runs on renderers.
            if (d is AbstractTaskEntryRenderer)
            {
                ((AbstractTaskEntryRenderer)d).DataChanged(e.OldValue, e.NewValue);
            }
        }

        /// <summary>
        /// Defaults to false and has no callback.
        /// </summary>
        public static readonly DependencyProperty SelectedProperty =
            DependencyProperty.Register("Selected", typeof (bool), typeof (AbstractTaskEntryRenderer), new PropertyMetadata(false));

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Both values are ignored and only the property name is reported.
        /// </summary>
        protected void DataChanged(object oldValue, object newValue)
        {
            // The event is null while no handler is subscribed.
            if (PropertyChanged!=null)
            {
                PropertyChanged(this,new PropertyChangedEventArgs("Data"));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property for the task data
        /// </summary>
        public ITaskDescriptor Data
        {
            get { return (ITaskDescriptor) GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }


        /// <summary>
        /// Property for selection
        /// </summary>
        public bool Selected
        {
            get { return (bool) GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        #endregion
    }
}
