/*
 * Constant strings for the time-scale captions: a culture name, two words, and .NET custom date
 * patterns for each step unit, in a D_ set and an S_ set.
 */
namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Language
{
    /// <summary>
    /// The culture, words and date patterns of the time-scale captions.
    /// </summary>
    public static class core
    {
        public const string CultureInfo = "zh-CN";
        public const string Year = "年";
        public const string Quater = "季度";

        /// <summary>
        /// The D_ patterns show only the smallest part, such as the hour alone, while the S_
        /// patterns add the larger units, so an hour becomes MM-dd HH:mm.
        /// </summary>
        public const string D_Formatter_Min = "mm";
        public const string D_Formatter_Hour = "HH";
        public const string D_Formatter_WeekDay = "ddd";
        public const string D_Formatter_Day = "dd";
        /// <summary>
        /// Week uses the same day-of-month pattern as Day.
        /// </summary>
        public const string D_Formatter_Week = "dd";
        public const string D_Formatter_Month = "MM";
        public const string D_Formatter_BigMonth = "yyyy-MM";
        public const string D_Formatter_Year = "yyyy";

        public const string S_Formatter_Min = "HH:mm";
        public const string S_Formatter_Hour = "MM-dd HH:mm";
        public const string S_Formatter_WeekDay = "yyyy-MM-dd";
        public const string S_Formatter_Day = "yyyy-MM-dd";
        public const string S_Formatter_Week = "yyyy-MM-dd";
        public const string S_Formatter_Month = "yyyy-MM";
        public const string S_Formatter_BigMonth = "yyyy";
        public const string S_Formatter_Year = "yyyy";
    }
}
