/*
 * Base for chart layouts that keep items of type T grouped into rows of type R, exposed as
 * dependency properties. Assigning DataSource goes through OnDataSourceChange to the virtual
 * DataBind, where a subclass turns the source into rows. TaskEntryWithConstraintsLayout, for
 * example, rebuilds them through CreateLayout, which starts by clearing Rows. RowHeight defaults
 * to 20, and RowCount mirrors Rows.Count.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace MELVAVIA.NET.SH.Silverlight.Charts
{
    public abstract class AbstractEntryLayout<T, R> : Core.Schedule.TimeLayout<T>, IEntryLayout<T, R>
    {
        public AbstractEntryLayout()
            : base()
        {
            // Items is inherited from the TimeLayout base. Both collections are created here,
            // before a subclass constructor body runs, so a subclass may call CreateLayout from
            // its constructor.
            this.Items = new ObservableCollection<T>();
            this.Rows = new ObservableCollection<R>();
        }
        public ObservableCollection<R> Rows
        {
            get { return (ObservableCollection<R>)GetValue(RowsProperty); }
            set { SetValue(RowsProperty, value); }
        }
        /// <summary>
        /// Each layout creates its own Rows in its constructor; the metadata holds no shared collection.
        /// </summary>
        public static readonly DependencyProperty RowsProperty =
            DependencyProperty.Register("Rows", typeof(ObservableCollection<R>), typeof(AbstractEntryLayout<T, R>), new PropertyMetadata(null));

        public event System.EventHandler BatchRowsChanged;
        /// <summary>
        /// Raises BatchRowsChanged with empty arguments and does nothing when no handler is
        /// attached.
        /// </summary>
        protected void RaiseBatchRowsChanged()
        {
            if (BatchRowsChanged != null)
                BatchRowsChanged(this, new EventArgs());
        }
        public int RowCount
        {
            get { return Rows.Count; }
        }

        public virtual object DataSource
        {
            get { return GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(object), typeof(AbstractEntryLayout<T, R>), new PropertyMetadata(null, OnDataSourceChange));
        protected virtual void DataBind()
        {
            // Throws when there is no source. The override in AbstractTaskEntryLayout returns
            // early instead and never reaches this check.
            if (DataSource == null)
            {
                throw new NullReferenceException("The DataSource can not be nullable before using DataBind()");
            }
        }

        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }
        public static readonly DependencyProperty RowHeightProperty =
            DependencyProperty.Register("RowHeight", typeof(double), typeof(AbstractEntryLayout<T, R>), new PropertyMetadata(20.0D));

        public virtual void CreateLayout()
        {
            Rows.Clear();
        }

        /// <summary>
        /// Fires on every DataSource change, including a change to null, so DataBind runs with the
        /// new value already stored.
        /// </summary>
        protected static void OnDataSourceChange(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (obj as AbstractEntryLayout<T, R>).DataBind();
        }
    }
}
