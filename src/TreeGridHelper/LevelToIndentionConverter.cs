/*
 * Turns a tree depth into a left indent of 15 per level and back, for data binding. The object
 * overloads unbox value, so Convert needs a boxed int and ConvertBack a boxed double. Both ignore
 * targetType, parameter and culture.
 */
using System;
using System.Windows.Data;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper
{
    /// <summary>
    /// 对控件做缩进
    /// </summary>
    public class LevelToIndentionConverter : IValueConverter
    {
        /// <summary>
        /// 每级缩进的量
        /// </summary>
        public const double LEVEL_INDENTION = 15;

        /// <summary>
        /// Integer to Double
        /// </summary>
        public double Convert(int value)
        {
            return value * LEVEL_INDENTION;
        }

        /// <summary>
        /// Double to Integer
        /// </summary>
        public int ConvertBack(double value)
        {
            // The cast truncates toward zero, so an indent of 40 gives level 2.
            return (int)(value / LEVEL_INDENTION);
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert((int)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertBack((double)value);
        }

        #endregion
    }
}
