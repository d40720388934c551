using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper
{
    /// <summary>
    /// 树形表格列
    /// </summary>
    public class TreeGridExpanderColumn : DataGridTextColumn
    {
        /// <summary>
        /// 展开器类型
        /// </summary>
        private Type _expanderProvider;

        /// <summary>
        /// Initializes a new instance of the TreeGridExpanderColumn class.
        /// </summary>
        public TreeGridExpanderColumn()
            : base()
        {
        }

        /// <summary>
        /// Creates the expander.
        /// </summary>
        private AbstractExpander CreateExpander()
        {
            // ExpanderProvider must be set to a type that has a public parameterless constructor.
            // A type that is not an AbstractExpander gives null here.
            return Activator.CreateInstance(ExpanderProvider) as AbstractExpander;
        }

        /// <summary>
        /// 展开器类型
        /// </summary>
        public Type ExpanderProvider
        {
            get { return _expanderProvider; }
            set { _expanderProvider = value; }
        }

        /// <summary>
        /// When overridden in a derived class, returns a System.Windows.FrameworkElement
        /// that can be used to edit values in the System.Windows.Controls.DataGridCell.
        /// </summary>
        /// <param name="cell">The cell that will contain the generated element.</param>
        /// <param name="dataItem">The data item represented by the row that contains the intended cell.</param>
        /// <returns>A new System.Windows.FrameworkElement that is bound to the column's binding property.</returns>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // The expander always goes in slot 0 of the panel, ahead of the text element.
            // GetExpander relies on this position.
            var expanderPanel = GeneratePanel(dataItem);
            expanderPanel.Children.Add(base.GenerateEditingElement(cell, dataItem));
            return expanderPanel;
        }

        /// <summary>
        /// When overridden in a derived class, returns a System.Windows.FrameworkElement
        /// that can be used to visually represent a value in a System.Windows.Controls.DataGridCell.
        /// </summary>
        /// <param name="cell">The cell that will contain the generated element.</param>
        /// <param name="dataItem">The data item represented by the row that contains the intended cell.</param>
        /// <returns>A new System.Windows.FrameworkElement that is bound to the column's binding property.</returns>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var expanderPanel = GeneratePanel(dataItem);
            expanderPanel.Children.Add(base.GenerateElement(cell, dataItem));
            return expanderPanel;
        }

        /// <summary>
        /// Prepares the cell for edit.
        /// </summary>
        /// <param name="editingElement">The editing element.</param>
        /// <param name="editingEventArgs">The editing event args.</param>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            // The editing element is the panel from GenerateEditingElement, whose text editor
            // follows the expander in slot 1. Only a TextBox editor gets caret handling. Any other
            // editor returns an empty original value.
            TextBox editor = ((StackPanel)editingElement).Children[1] as TextBox;
            if (editor == null)
            {
                return string.Empty;
            }

            string text = editor.Text;
            int length = text.Length;
            KeyEventArgs keyEventArgs = editingEventArgs as KeyEventArgs;
            // F2 puts the caret at the end of the text for appending. Any other way of starting an
            // edit selects all the text.
            if (keyEventArgs != null && keyEventArgs.Key == Key.F2)
            {
                editor.Select(length, length);
                return text;
            }
            else
            {
                editor.Select(0, length);
                return base.PrepareCellForEdit(editor, editingEventArgs);
            }
        }

        /// <summary>
        /// Gets the expander.
        /// </summary>
        /// <param name="row">The row.</param>
        public AbstractExpander GetExpander(DataGridRow row)
        {
            // The cell content must be the StackPanel from GeneratePanel, or this cast throws.
            // Data is set again because rows are recycled and may now hold a different item.
            var panel = (StackPanel)base.GetCellContent(row);
            AbstractExpander expander = panel.Children[0] as AbstractExpander;
            expander.Data = row.DataContext;
            return expander;
        }

        /// <summary>
        /// Generates the panel.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        private StackPanel GeneratePanel(object dataItem)
        {
            var expanderPanel = new StackPanel();
            expanderPanel.Orientation = Orientation.Horizontal;
            expanderPanel.Children.Add(GenerateExpander(dataItem));
            return expanderPanel;
        }

        /// <summary>
        /// Generates the expander.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        private AbstractExpander GenerateExpander(object dataItem)
        {
            var expander = CreateExpander();
            expander.Data = dataItem;
            // The handler is added each time an element is generated. The column keeps it for the
            // expander's lifetime.
            expander.PropertyChanged += new PropertyChangedEventHandler(expander_PropertyChanged);
            return expander;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the expander control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void expander_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The expander redraws only when its DataContext changes. Other property changes are
            // ignored.
            if(e.PropertyName == "DataContext")
                (sender as AbstractExpander).Update();
        }
    }
}
