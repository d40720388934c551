using System.ComponentModel;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    /// <summary>
    /// Places one task bar: X and Width in milliseconds from the layout's start, Y the row.
    /// </summary>
    public class TaskEntryLayoutItem : INotifyPropertyChanged
    {
        public TaskEntryLayoutItem(ITaskDescriptor data)
        {
            Data = data;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ITaskDescriptor Data { get; private set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Zoom { get; set; }
        public int RowIndex { get; set; }

        public bool EnableExpand
        {
            get { return Data.EnableExpand; }
        }

        /// <summary>
        /// The task's own flag; setting it raises PropertyChanged with the name "ISEXPAND".
        /// </summary>
        public bool IsExpand
        {
            get { return Data.IsExpand; }
            set
            {
                Data.IsExpand = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ISEXPAND"));
            }
        }
    }
}
