/*
 * A Silverlight control whose Data is a dependency property with a null default, so it can be
 * bound and given a templated look from the theme.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    /// <summary>
    /// Default time-line cell; its template shows Data.DisplayText.
    /// </summary>
    public class SimpleTimeLineEntryRenderer : Control, ITimeLineEntryRenderer
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(IDateTimeDescriptor), typeof(SimpleTimeLineEntryRenderer), new PropertyMetadata(null));

        public SimpleTimeLineEntryRenderer()
        {
            // Makes the control take its default style for this type from the assembly's theme
            // dictionary.
            DefaultStyleKey = typeof(SimpleTimeLineEntryRenderer);
        }

        public IDateTimeDescriptor Data
        {
            get { return (IDateTimeDescriptor)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
    }
}
