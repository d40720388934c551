/*
 * Draws one task bar split into a completed and an uncompleted part, sized from the task's
 * PercentComplete. OnApplyTemplate looks up the named template parts, and MeasureOverride then
 * sizes them from the width the parent offers. Before the template is applied, the part fields are
 * null and that sizing is skipped.
 */
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public class SimpleTaskByResourceEntryRenderer : AbstractTaskEntryRenderer
    {
        AbstractTaskEntryRenderer _renderer;

        protected ColumnDefinition mCompletedCol;

        protected ColumnDefinition mUnCompletedCol;

        protected Grid mTaskBar;


        public SimpleTaskByResourceEntryRenderer()
        {
            // Selects the default style keyed by this type, whose template must supply the parts
            // named in OnApplyTemplate.
            this.DefaultStyleKey = typeof(SimpleTaskByResourceEntryRenderer);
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

            // A zero width leaves every part at its previous size.
            if (availableSize.Width > 0)
            {
                if (mCompletedCol != null && mUnCompletedCol != null)
                {
                    // PercentComplete is on a 0–100 scale; 40 on a 200-pixel bar gives an 80-pixel
                    // completed column.
                    mCompletedCol.Width = new GridLength(availableSize.Width * Data.PercentComplete * 0.01);
                    // The uncompleted column sizes to its content instead of filling the rest of
                    // the bar.
                    mUnCompletedCol.Width = new GridLength(1, GridUnitType.Auto);
                }

                if (mTaskBar != null)
                {
                    mTaskBar.Width = availableSize.Width;
                    mTaskBar.Height = availableSize.Height;
                }

            }
            return base.MeasureOverride(availableSize);
        }


    }
}
