/*
 * Formats a DateTime as its year, then core.Year, the quarter number and core.Quater, so any date
 * in August 2023 gives 2023, core.Year, 3, core.Quater. Format ignores format and formatProvider,
 * and an arg that is not a DateTime makes the cast throw.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Language;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    /// <summary>
    /// 季度时间格式化
    /// </summary>
    public class QuaterDateTimeFormmater2 : IFormatProvider, ICustomFormatter
    {
        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
                return this;
            else
                return null;
        }

        #endregion

        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            DateTime time = (DateTime)arg;

            return time.ToString("yyyy") + core.Year + ((time.Month + 2) / 3) + core.Quater;
        }

        #endregion
    }

}
