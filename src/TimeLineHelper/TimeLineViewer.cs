/*
 * Lays out one renderer per TimeLineLayout item in a horizontal strip, pairing child i with layout
 * item i. OnUpdate stores the layout, recreates the children and invalidates layout. Measure and
 * arrange both divide layout widths and X offsets by Zoom. When DateTimeHelper.IsUnChangeRange
 * accepts the layout's CurrentDateTimeType, every cell takes the first item's width; otherwise
 * each item keeps its own. Vertical values are used as given, without scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    public class TimeLineViewer : Panel
    {
        private TimeLineLayout _layout;
        /// <summary>
        /// Defaults to SimpleTimeLineEntryRenderer; a replacement must yield a UIElement
        /// implementing ITimeLineEntryRenderer and have a parameterless constructor.
        /// </summary>
        public Type ItemRendererProvider = typeof(SimpleTimeLineEntryRenderer);
        private List<UIElement> FreeRenderers { get; set; }
        public TimeLineViewer()
        {
            FreeRenderers = new List<UIElement>();
        }
        public TimeLineLayout Layout { get { return _layout; } }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (_layout == null || _layout.Items.Count == 0)
            {
                return base.ArrangeOverride(finalSize);
            }
            double zoom = _layout.Zoom;
            double xPosition = _layout.XPosition;
            // A NaN or infinite XPosition would give unusable positions, so children are not
            // arranged in this pass.
            if (double.IsInfinity(xPosition) || double.IsNaN(xPosition))
                return finalSize;
            int count = _layout.Items.Count;
            if (DateTimeHelper.IsUnChangeRange(_layout.CurrentDateTimeType))
            {
                // One shared width serves all cells: a first-item Width of 3600 at Zoom 60 makes
                // every cell 60 pixels.
                double cellWidth = _layout.Items[0].Width / zoom;
                for (int i = 0; i < count; i++)
                {
                    TimeLineLayoutItem entry = _layout.Items[i];
                    UIElement element = Children[i];
                    // X is shifted by XPosition and scaled, while Y and Height are passed through
                    // unscaled.
                    element.Arrange(new Rect((entry.X - xPosition) / zoom, entry.Y, cellWidth, entry.Height));
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    TimeLineLayoutItem entry = _layout.Items[i];
                    UIElement element = Children[i];
                    element.Arrange(new Rect((entry.X - xPosition) / zoom, entry.Y, entry.Width / zoom, entry.Height));
                }
            }
            return finalSize;
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            if (_layout == null || _layout.Items.Count == 0)
            {
                return base.MeasureOverride(availableSize);
            }
            // Accumulates the cell widths, so ten 60-pixel cells report a desired width of 600.
            double width = 0.0;
            double zoom = _layout.Zoom;
            if (DateTimeHelper.IsUnChangeRange(_layout.CurrentDateTimeType))
            {
                double cellWidth = _layout.Items[0].Width / zoom;
                for (int i = 0; i < _layout.Items.Count; i++)
                {
                    TimeLineLayoutItem entry = _layout.Items[i];
                    UIElement element = Children[i];
                    element.Measure(new Size(cellWidth, entry.Height));
                    width += cellWidth;
                }
            }
            else
            {
                for (int i = 0; i < _layout.Items.Count; i++)
                {
                    TimeLineLayoutItem entry = _layout.Items[i];
                    UIElement element = Children[i];
                    // Each cell here keeps its own scaled width, so cells can differ in width.
                    double cellWidth = entry.Width / zoom;
                    element.Measure(new Size(cellWidth, entry.Height));
                    width += cellWidth;
                }
            }
            // Only the first item's height is reported as the panel's height.
            return new Size(width, _layout.Items[0].Height);
        }
        private void EnsureItemRenderers(int count)
        {
            // Children are rebuilt on every update, keeping their count and order equal to the
            // layout items.
            Children.Clear();
            for (int i = 0; i < count; i++)
            {
                UIElement renderer = NewItemRenderer;
                TimeLineLayoutItem data = _layout.Items[i];
                (renderer as ITimeLineEntryRenderer).Data = data.Data;
                Children.Add(renderer);
            }
        }
        public void OnUpdate(object sender, LayoutUpdateEventArgs args)
        {
            _layout = args.Layout as TimeLineLayout;
            EnsureItemRenderers(_layout.Items.Count);
            InvalidateArrange();
            InvalidateMeasure();
        }
        private UIElement NewItemRenderer
        {
            get
            {
                return Activator.CreateInstance(ItemRendererProvider) as UIElement;
            }
        }
    }
}
