/*
 * Maps a bool to Visibility and back: true becomes Visible, and false or any non-bool value,
 * including null, becomes Collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace MELVAVIA.NET.SH.Silverlight.Charts
{
    public class VisibleConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                if ((bool)value)
                {
                    return Visibility.Visible;
                }
                else
                    return Visibility.Collapsed;
            }
            else
                return Visibility.Collapsed;
        }

        /// <summary>
        /// Only Visible gives true. Any other Visibility value, or a value that is not a
        /// Visibility, gives false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Visibility)
            {
                if ((Visibility)value == Visibility.Visible)
                    return true;
                else return false;
            }
            else
                return false;
        }
    }
}
