/*
 * Divides the bound value by the converter parameter, and ConvertBack multiplies it back. Both
 * must be boxed doubles, so 300 with parameter 2.0 becomes 150.
 */
using System;
using System.Windows.Data;

namespace MELVAVIA.NET.SH.Silverlight.Charts.GanttHelper
{
    public class XPToHSVConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var num = (double)parameter;
            
            return (double)value/ num; 
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var num = (double)parameter;
            return (double)value*num;
        }
    }
}
