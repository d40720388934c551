/*
 * Renders a single task bar whose completed portion is a grid column sized as a share of the
 * offered width by PercentComplete. The parts are fetched by name in OnApplyTemplate, and
 * MeasureOverride resizes them on each measure pass once they exist.
 */
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public class SimpleTaskRenderer : AbstractTaskEntryRenderer
    {

        protected ColumnDefinition mCompletedCol;

        protected ColumnDefinition mUnCompletedCol;

        protected Grid mTaskBar;

        public SimpleTaskRenderer()
        {
            // The default style keyed by this type provides the template with the named parts.
            this.DefaultStyleKey = typeof(SimpleTaskRenderer);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            mCompletedCol = (ColumnDefinition)base.GetTemplateChild("mCompletedCol");
            mUnCompletedCol = (ColumnDefinition)base.GetTemplateChild("mUnCompletedCol");
            mTaskBar = (Grid)base.GetTemplateChild("mTaskBar");
        }

        protected override Size MeasureOverride(Size availableSize)
        {

            // Layout passes with zero width skip resizing, so the parts keep their last sizes.
            if (availableSize.Width > 0)
            {
                if (mCompletedCol != null && mUnCompletedCol != null)
                {
                    // PercentComplete is read as 0–100; 25 on a 120-pixel bar gives 30 pixels.
                    mCompletedCol.Width = new GridLength(availableSize.Width * Data.PercentComplete * 0.01);
                    mUnCompletedCol.Width = new GridLength(1, GridUnitType.Auto);
                }

                if (mTaskBar != null)
                {
                    // The inner grid takes the full offered size, height included.
                    mTaskBar.Width = availableSize.Width;
                    mTaskBar.Height = availableSize.Height;
                }

            }
            return base.MeasureOverride(availableSize);
        }
    }
}
