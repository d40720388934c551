using System.ComponentModel;
using System.Windows.Controls;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper
{
    /// <summary>
    /// The expander that a TreeGridExpanderColumn puts before a row's text; it redraws in Update.
    /// </summary>
    public abstract class AbstractExpander : Control, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The row's item, kept as the DataContext; setting it raises PropertyChanged with the
        /// name "DataContext".
        /// </summary>
        public object Data
        {
            get { return DataContext; }
            set
            {
                DataContext = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("DataContext"));
            }
        }

        public abstract void Update();
    }
}
