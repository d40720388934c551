/*
 * Builds task rows by walking the task tree depth-first down to ExpandLevel, so each parent row is
 * followed by its children's rows. When an item's expand state changes, it inserts or removes the
 * rows directly below that item. DataBind turns DataSource into Data and rebuilds. Update computes
 * visible items before constraint lines, because the lines read the RowIndex values set by
 * CalculateItems.
 */
using System;
using System.Collections.ObjectModel;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using System.ComponentModel;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public class TaskEntryWithConstraintsLayout : AbstractTaskEntryLayout
    {

        public TaskEntryWithConstraintsLayout()
            : base()
        {
            this.EntryLayoutType = TaskEntryLayoutType.ByTask;
        }
        public override void CreateLayout()
        {
            base.CreateLayout();
            int count = this.Data.Count;
            if (count > 0)
            {
                if (TaskDescriptorProvider == null)
                    TaskDescriptorProvider = this.Data[0].GetType();
                RecreateItemsToRow(Data, 0);
            }
        }
        public override void Update()
        {
            CalculateItems();
            CalculateConstaints();
            base.Update();
        }
        private void RecreateItemsToRow(ObservableCollection<ITaskDescriptor> children, int calcLevel)
        {
            // With ExpandLevel 1 and tasks A{A1{A1a}}, B, the rows become A, A1, B. A1a at level 2
            // is skipped, A is marked expanded and A1 is not.
            if (calcLevel > ExpandLevel)
                return;

            foreach (var obj in children)
            {
                RowItemsCollection rowMetadata = new RowItemsCollection();
                TaskEntryLayoutItem item = new TaskEntryLayoutItem(obj);
                
                //为保证属性以及层次表达的正确性,这里也做树状结构判断
                // An expandable task is marked expanded only when its children get rows below.
                if (item.EnableExpand && item.Data.Children.Count > 0)
                    item.IsExpand = calcLevel < ExpandLevel;

                //以Gantt任务显示的起止时间确定左侧X坐标及显示区域宽度。
                item.X = obj.StartDate.Subtract(StartDate).TotalMilliseconds;
                item.Width = obj.EndDate.Subtract(obj.StartDate).TotalMilliseconds;

                item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                rowMetadata.Add(item);

                this.Rows.Add(rowMetadata);
                //递归处理子对象
                RecreateItemsToRow(obj.Children, calcLevel + 1);

            }
        }
        private void AddItemsToRow(ObservableCollection<ITaskDescriptor> children, ref int firstIndex, int lastIndex)
        {
            foreach (var obj in children)
            {
                RowItemsCollection rowMetadata = new RowItemsCollection();
                TaskEntryLayoutItem item = new TaskEntryLayoutItem(obj);

                //以Gantt任务显示的起止日期确定出左侧X坐标及显示区域宽度。
                item.X = obj.StartDate.Subtract(StartDate).TotalMilliseconds;
                item.Width = obj.EndDate.Subtract(obj.StartDate).TotalMilliseconds;

                item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                rowMetadata.Add(item);
                // firstIndex is passed by reference so descendants land right after their parent,
                // and the caller continues after the whole inserted block.
                this.Rows.Insert(firstIndex, rowMetadata);
                firstIndex++;
                // Descends only into children whose new item reports IsExpand. RowIndex is left
                // for CalculateItems to assign.
                if (item.IsExpand)
                {
                    //递归处理子对象
                    AddItemsToRow(obj.Children, ref firstIndex, -1);
                }
            }
        }
        private void RemoveItemsFromRow(int firstIndex, int lastIndex)
        {
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                // Removing at the same index each pass works because later rows shift up:
                // firstIndex 5 and lastIndex 7 remove three rows starting at 5.
                this.Rows.RemoveAt(firstIndex);
            }
        }
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TaskEntryLayoutItem item = sender as TaskEntryLayoutItem;
            ITaskDescriptor obj = item.Data;
            // Child rows start right below the item, using the RowIndex from the last
            // CalculateItems. Rows shifted by this change get new indexes only on the next Update.
            int rowFirst = item.RowIndex + 1;

            if (e.PropertyName == "ISEXPAND")
            {
                if (item.IsExpand)
                {
                    if (obj.Children.Count > 0)
                        AddItemsToRow(obj.Children, ref rowFirst, -1);
                }
                else
                {
                    // obj.TotalCountExClps rows are dropped below the item: RowIndex 4 with a
                    // value of 3 removes rows 5 to 7.
                    RemoveItemsFromRow(rowFirst, rowFirst + obj.TotalCountExClps - 1);
                }
            }
        }
        /// <summary>
        /// 初始化待处理的对象集合
        /// </summary>
        private void InitDataByXml(XmlDataSource xml)
        {
            // TaskDescriptorProvider must already be set, since CreateLayout fills it only from
            // existing Data, and its type needs a parameterless constructor.
            var descriptor = Activator.CreateInstance(TaskDescriptorProvider) as ITaskDescriptor;
            Data = TaskDescriptorUtil.RecurrConvertXElementsToTaskDescriptors(xml.Elements(), descriptor, xml.Attributes);
        }
        private void SaveItemToRow()
        {
        }
        protected override void DataBind()
        {
            base.DataBind();

            if (DataSource != null)
            {
                if (DataSource is XmlDataSource)
                {
                    InitDataByXml(DataSource as XmlDataSource);

                }
                else if (DataSource is ObservableCollection<ITaskDescriptor>)
                {
                    Data = DataSource as ObservableCollection<ITaskDescriptor>;
                }
            }

            // Other source types leave Data as it was. Rows are rebuilt in every case, including a
            // null DataSource.
            CreateLayout();
        }

    }
}
