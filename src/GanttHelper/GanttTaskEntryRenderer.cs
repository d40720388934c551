/*
 * Gantt task bar controls. An outer renderer picks an inner renderer once, based on the task's
 * type, and hosts it in the template's "RenderRoot" panel. It binds the inner renderer's Data and
 * Selected to its own and passes measure and arrange straight through to it. The summary renderer
 * sizes its completed template column to the task's percent complete on each measure. A third
 * control only sets its own default style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using System.Windows.Data;
using MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public class SimpleTaskEntryRenderer : AbstractTaskEntryRenderer
    {
        public SimpleTaskEntryRenderer()
        {
            DefaultStyleKey = typeof(SimpleTaskEntryRenderer);
        }

        AbstractTaskEntryRenderer _renderer;
        /// <summary>
        /// Built on first access and then cached. Milestone, parent, project, project summary and
        /// summary tasks get SimpleSummaryTaskRenderer, and every other type gets
        /// SimpleTaskRenderer. Data must be set before that first access, and a later change of
        /// TaskType does not replace the cached renderer.
        /// </summary>
        internal AbstractTaskEntryRenderer Renderer
        {
            get
            {
                if (_renderer == null)
                {
                    switch (Data.TaskType)
                    {
                        case TaskType.MileStone:
                        case TaskType.Parent:
                        case TaskType.Project:
                        case TaskType.ProjectSummary:
                        case TaskType.Summary:
                            _renderer = new SimpleSummaryTaskRenderer();
                            break;
                        default:
                            _renderer = new SimpleTaskRenderer();
                            break;
                    }
                }
                return _renderer;
            }
        }

        public StackPanel RenderRoot
        {
            get;
            set;
        }

        #region Override Methods

        /// <summary>
        /// The template must supply a StackPanel named "RenderRoot". Binding with Source = this
        /// makes the inner renderer follow later changes to this control's Data and Selected,
        /// rather than taking them once.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            RenderRoot = GetTemplateChild("RenderRoot") as StackPanel;
            RenderRoot.Children.Add(Renderer);
            Renderer.SetBinding(DataProperty, new Binding("Data") { Source = this });
            Renderer.SetBinding(SelectedProperty, new Binding("Selected") { Source = this });
        }

        /// <summary>
        /// The inner renderer fills the whole final size, starting at the origin.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Renderer.Arrange(new Rect(new Point(0, 0), finalSize));
            return finalSize;
        }

        /// <summary>
        /// Claims the whole offered size rather than the inner renderer's desired size.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Renderer.Measure(availableSize);
            return availableSize;
        }

        #endregion
    }
    public class SimpleSummaryTaskRenderer : AbstractTaskEntryRenderer
    {
        public SimpleSummaryTaskRenderer()
        {
            DefaultStyleKey = typeof(SimpleSummaryTaskRenderer);
        }

        protected ColumnDefinition mCompletedCol;

        protected ColumnDefinition mUnCompletedCol;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // These casts throw if a part by that name is not a ColumnDefinition. A missing part
            // leaves null, which MeasureOverride checks for.
            mCompletedCol = (ColumnDefinition)GetTemplateChild("mCompletedCol");
            mUnCompletedCol = (ColumnDefinition)GetTemplateChild("mUnCompletedCol");
        }

        /// <summary>
        /// The completed column gets a fixed pixel width of width × PercentComplete × 0.01; for
        /// example, 200 wide at 25% gives 50, and the Auto column takes the rest. With zero width,
        /// or a template lacking either column, the widths are left as they were.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (availableSize.Width > 0)
            {
                if (mCompletedCol != null && mUnCompletedCol != null)
                {
                    mCompletedCol.Width = new GridLength(availableSize.Width * Data.PercentComplete * 0.01);
                    mUnCompletedCol.Width = new GridLength(1, GridUnitType.Auto);
                }
            }
            return base.MeasureOverride(availableSize);
        }
    }
    public class ConstraintEntryViewer : Control
    {
        public ConstraintEntryViewer()
        {
            DefaultStyleKey = typeof(ConstraintEntryViewer);
        }
    }
}
