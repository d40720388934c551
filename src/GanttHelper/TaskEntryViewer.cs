/*
 * Positions one task renderer per item of an AbstractTaskEntryLayout, pairing child i with layout
 * item i. OnUpdate stores the layout, recreates the children and invalidates layout.
 * MeasureOverride gives each child only the part of its bar inside the viewport. ArrangeOverride
 * turns layout coordinates into pixels, dividing X offsets by Zoom and multiplying row offsets by
 * RowHeight.
 */
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using System;
using System.Windows;
using System.Windows.Controls;


namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public class TaskEntryViewer : Panel
    {
        protected AbstractTaskEntryLayout _entryLayout;
        /// <summary>
        /// Must name a type with a parameterless constructor that yields a UIElement implementing
        /// ITaskEntryRenderer, and it must be set before the first OnUpdate because NewItemRenderer
        /// creates instances from it.
        /// </summary>
        public System.Type TaskRendererProvider = null;
        /// <summary>
        /// Subtracted from every child's vertical position, lifting all bars by this many pixels.
        /// </summary>
        public double BottomDelta = 0.0;
        public TaskEntryViewer()
        {
        }
        public AbstractTaskEntryLayout EntryLayout { get { return _entryLayout; } }
        protected void EnsureRenderers(int count)
        {
            // Renderers are rebuilt rather than reused, so the child count and order match the
            // current items.
            Children.Clear();
            for (int i = 0; i < count; i++)
            {
                UIElement renderer = NewItemRenderer;
                TaskEntryLayoutItem data = _entryLayout.Items[i];
                (renderer as ITaskEntryRenderer).Data = data.Data;
                FrameworkElement f = renderer as FrameworkElement;
                // Left alignment and a zero margin make the arranged X the bar's left edge.
                f.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                f.Margin = new Thickness(0, 0, 0, 0);
                Children.Add(renderer);
            }
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (_entryLayout == null || _entryLayout.Items.Count == 0)
                return base.ArrangeOverride(finalSize);

            var items = _entryLayout.Items;
            double xPosition = _entryLayout.XPosition;
            double yPosition = _entryLayout.YPosition;
            double zoom = _entryLayout.Zoom;
            double height = _entryLayout.RowHeight;
            int len = items.Count;
            for (int i = 0; i < len; i++)
            {
                TaskEntryLayoutItem entry = items[i];
                UIElement element = Children[i];
                double ViewPortXStart = _entryLayout.ViewPortXStart;
                // A bar starting left of the viewport is drawn from the viewport start, matching
                // the clipped width from GetMinNeedWidth. With ViewPortXStart 100, XPosition 80
                // and Zoom 2, it lands at 10 pixels.
                if (entry.X < ViewPortXStart)
                    element.Arrange(new Rect(new Point((ViewPortXStart - xPosition) / zoom, (entry.Y - yPosition) * height - BottomDelta), element.DesiredSize));
                else
                    element.Arrange(new Rect(new Point((entry.X - xPosition) / zoom, (entry.Y - yPosition) * height - BottomDelta), element.DesiredSize));
            }
            return finalSize;
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            if (_entryLayout == null || _entryLayout.Items.Count == 0)
                return new Size(availableSize.Width, _entryLayout == null ? 0.0 : _entryLayout.ViewPortHeight);
            double xPosition = _entryLayout.XPosition;
            double zoom = _entryLayout.Zoom;
            var items = _entryLayout.Items;
            int len = items.Count;
            for (int i = 0; i < len; i++)
            {
                TaskEntryLayoutItem entry = items[i];
                UIElement element = Children[i];
                double minneedwidth = GetMinNeedWidth(entry, zoom, xPosition);
                // Items wholly outside the viewport give zero or negative width and are not
                // measured in this pass.
                if (minneedwidth > 0.0)
                {
                    element.Measure(new Size(minneedwidth, entry.Height));
                }
            }
            return new Size(_entryLayout.ViewPortWidth, _entryLayout.ViewPortHeight);
        }

        /// <summary>
        /// Gives the visible width in pixels: X 50, Width 100, a viewport of 80 to 200 and Zoom 2
        /// give end 150 and start 80, so 35.
        /// </summary>
        private double GetMinNeedWidth(TaskEntryLayoutItem item, double zoom, double xPosition)
        {
            double right = item.X + item.Width;
            double end = Math.Min(_entryLayout.ViewPortXEnd, right);
            double start = Math.Max(item.X, _entryLayout.ViewPortXStart);

            return (end - start) / zoom;
        }
        public void OnUpdate(object sender, LayoutUpdateEventArgs args)
        {
            _entryLayout = args.Layout as AbstractTaskEntryLayout;
            EnsureRenderers(_entryLayout.Items.Count);
            InvalidateMeasure();
            InvalidateArrange();
        }
        public UIElement NewItemRenderer
        {
            get
            {
                return Activator.CreateInstance(TaskRendererProvider) as UIElement;
            }
        }
    }
}
