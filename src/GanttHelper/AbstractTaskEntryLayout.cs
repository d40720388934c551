/*
 * Lays out Gantt tasks as one row collection per task and turns the rows in the viewport into
 * Items and the task links into ConstraintItems. GetViewPortRect converts scroll position and
 * viewport size into a row range and an X range. CalculateItems copies the visible rows into Items
 * and stamps each item's RowIndex, and CalculateConstaints then reads those RowIndex values to
 * place link endpoints. X is milliseconds from StartDate, and Y is a row index.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public class AbstractTaskEntryLayout : AbstractEntryLayout<TaskEntryLayoutItem, RowItemsCollection>, IConstraintLayout
    {
        /// <summary>
        /// Runtime type used to create task descriptors. TaskEntryWithConstraintsLayout fills it
        /// from the first task in Data when it is unset.
        /// </summary>
        public Type TaskDescriptorProvider { get; set; }

        public AbstractTaskEntryLayout()
            : base()
        {
            CreateLayout();
        }
        private int _expandLevel=-1;
        /// <summary>
        /// Returns the item, not its row. It scans all rows in order, compares UniqueId by its
        /// string form, and yields the first match, or null when the task has no row.
        /// </summary>
        public TaskEntryLayoutItem GetRowByTask(ITaskDescriptor task)
        {
            foreach (var row in Rows)
            {
                foreach (var item in row)
                {
                    if (item.Data.UniqueId.ToString().Equals(task.UniqueId.ToString()))
                        return item;
                }
            }
            return null;
        }
        #region ILayout<TaskEntryLayoutItem> 成员

        /// <summary>
        /// Task tree the rows are built from. Until a subclass assigns it, reads return the
        /// collection given as the property's default metadata.
        /// </summary>
        protected ObservableCollection<ITaskDescriptor> Data
        {
            get { return (ObservableCollection<ITaskDescriptor>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        protected static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(ObservableCollection<ITaskDescriptor>), typeof(AbstractTaskEntryLayout), new PropertyMetadata(new ObservableCollection<ITaskDescriptor>()));

        public double MaxY
        {
            get
            {
                // Largest first-row scroll position that still fills the viewport. With 50 rows,
                // ViewPortHeight 400 and RowHeight 20, 50 - 20 gives 30; with 10 rows the result
                // of -10 is clamped to 0.
                double maxY = Math.Ceiling(RowCount - this.ViewPortHeight / RowHeight);
                if (maxY < 0)
                    maxY = 0;
                return maxY;
            }
        }

        public double ViewPortXStart { get; set; }
        public double ViewPortXEnd { get; set; }

        public override void Update()
        {
            base.Update();
        }
        protected virtual void CalculateConstaints()
        {
            if (DataSource == null)
                return;
            if (ConstraintItems != null)
                ConstraintItems.Clear();
            else
                ConstraintItems = new ObservableCollection<ConstrainLayoutItem>();

            // Called only to refresh ViewPortXStart and ViewPortXEnd; the returned rect is
            // discarded.
            GetViewPortRect();

            foreach (var row in this.Rows)
            {
                foreach (var item in row)
                {
                    //如果约束集合有多个时进行循环遍历
                    if (item.Data.Constraints != null)
                    {
                        foreach (var obj in item.Data.Constraints)
                        {
                            //如果约束的任务不在构造的多行集合中，则继续查找。
                            var fItem = GetRowByTask(obj.ForegroundTask);
                            if (fItem == null)
                            {
                                continue;
                            }

                            ConstrainLayoutItem cItem = null;
                            // Each type names which ends are joined: FS runs from the foreground
                            // task's end (X + Width) to this task's start (X), and SS joins both
                            // starts. Y is each item's RowIndex.
                            switch (obj.ConstraintType)
                            {
                                case Core.Schedule.ConstraintType.FF:
                                    cItem = new ConstrainLayoutItem
                                    {
                                        StartPoint = new Point(fItem.X + fItem.Width, fItem.RowIndex),
                                        EndPoint = new Point(item.X + item.Width, item.RowIndex)
                                    };
                                    break;
                                case Core.Schedule.ConstraintType.FS:
                                    cItem = new ConstrainLayoutItem
                                    {
                                        StartPoint = new Point(fItem.X + fItem.Width, fItem.RowIndex),
                                        EndPoint = new Point(item.X, item.RowIndex)
                                    };
                                    break;
                                case Core.Schedule.ConstraintType.SF:
                                    cItem = new ConstrainLayoutItem
                                    {
                                        StartPoint = new Point(fItem.X, fItem.RowIndex),
                                        EndPoint = new Point(item.X + item.Width, item.RowIndex),
                                    };
                                    break;
                                case Core.Schedule.ConstraintType.SS:
                                    cItem = new ConstrainLayoutItem
                                    {
                                        StartPoint = new Point(fItem.X, fItem.RowIndex),
                                        EndPoint = new Point(item.X, item.RowIndex),
                                    };
                                    break;
                            }

                            ConstraintItems.Add(cItem);
                        }

                    }
                }
            }
        }
        private Rect GetViewPortRect()
        {
            // Truncation keeps a partly scrolled top row, and Ceiling keeps a partly visible
            // bottom row. YPosition 3.5 with ViewPortHeight 200 and RowHeight 20 gives rows 3
            // through 14, cut to 3 through 9 when there are 10 rows.
            var firstIndex = (int)this.YPosition;
            var lastIndex = (int)Math.Ceiling(this.YPosition + this.ViewPortHeight / RowHeight);

            var rowCount = this.Rows.Count;
            if (lastIndex >= rowCount)
                lastIndex = rowCount - 1;

            ViewPortXStart = this.XPosition;
            ViewPortXEnd = this.XPosition + ViewPortWidth * this.Zoom;

            // The fourth value is one past the last visible row index, not a height, so it is 0
            // rather than negative with no rows; CalculateItems reads it back as such.
            return new Rect(
                ViewPortXStart,
                firstIndex,
                ViewPortXEnd - ViewPortXStart,
                lastIndex + 1);
        }
        protected virtual void CalculateItems()
        {
            if (Items != null)
                Items.Clear();
            else
                Items = new ObservableCollection<TaskEntryLayoutItem>();
            if (DataSource == null)
                return;

            var rect = GetViewPortRect();
            var firstIndex = (int)rect.Top;
            // The rect height holds one past the last visible index, so the loop below is inclusive.
            var lastIndex = (int)rect.Height - 1;
            var zoom = Zoom;
            // When the scroll position lies past the last row, firstIndex exceeds lastIndex and
            // nothing is added.
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                var itemCollection = Rows[i];
                foreach (var item in itemCollection)
                {
                    // The item objects held in Rows are updated in place and shared with Items, so
                    // the RowIndex set here is what item_PropertyChanged and CalculateConstaints
                    // later read.
                    item.Zoom = zoom;
                    item.RowIndex = i;
                    item.Y =  i;
                    item.Height = RowHeight;
                    // X and Width stay in raw milliseconds: a task starting two hours after
                    // StartDate and lasting one day gets X 7,200,000 and Width 86,400,000. Zoom is
                    // only stored on the item.
                    item.X = item.Data.StartDate.Subtract(StartDate).TotalMilliseconds ;
                    item.Width = item.Data.EndDate.Subtract(item.Data.StartDate).TotalMilliseconds;
                    Items.Add(item);
                }
            }
        }

        public int ExpandLevel
        {
            get { return (int)GetValue(ExpandLevelProperty); }
            set { SetValue(ExpandLevelProperty, value); }
        }
        /// <summary>
        /// With the default of 0, only top-level tasks get rows when the layout is built.
        /// </summary>
        public static readonly DependencyProperty ExpandLevelProperty =
            DependencyProperty.Register("ExpandLevel", typeof(int), typeof(AbstractTaskEntryLayout), new PropertyMetadata(0));

        /// <summary>
        /// Does not call the base method, so a null DataSource returns here without the base
        /// NullReferenceException.
        /// </summary>
        protected override void DataBind()
        {
            if (DataSource == null)
                return;

        }
        #endregion

        #region IConstraintLayout 成员

        public ObservableCollection<ConstrainLayoutItem> ConstraintItems { get; set; }

        public void AddConstraint()
        {
            throw new NotImplementedException();
        }

        public void RemoveConstraint()
        {
            throw new NotImplementedException();
        }

        public TaskEntryLayoutType EntryLayoutType { get; set; }

        #endregion


    }
}
