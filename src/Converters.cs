/*
 * Two one-way XAML value converters: GridLengthConverter turns a percentage into a star
 * GridLength, either the share itself or the remainder depending on the parameter, and
 * PercentConverter appends a percent sign to a value's text. Neither one converts back.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace MELVAVIA.NET.SH.Silverlight.Charts
{
    public class GridLengthConverter : IValueConverter
    {

        /// <summary>
        /// Parameter "A", also used when it is null, gives value × 0.01 star, so 40 gives 0.4*. "B"
        /// gives the remainder, 1 − 0.4 = 0.6*. Any other parameter, a null value, or text that
        /// double.Parse rejects falls through to 1*.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null) parameter = "A";
            try
            {
                switch (parameter.ToString())
                {
                    case "A":
                        return new System.Windows.GridLength((double.Parse(value.ToString()) * 0.01), GridUnitType.Star);
                    case "B":
                        return new System.Windows.GridLength((1  - double.Parse(value.ToString()) * 0.01), GridUnitType.Star);
                }
            }
            catch
            {

            }
            return new System.Windows.GridLength(1, GridUnitType.Star);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    public class PercentConverter : IValueConverter
    {
        /// <summary>
        /// A null value throws inside the try and yields an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return value.ToString() + "%";
            }
            catch
            {
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
