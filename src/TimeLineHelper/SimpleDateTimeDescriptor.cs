/*
 * Describes a timeline point by its date, a unit type and a range count, and turns it into label
 * text. DateTimeType picks the format: a pattern string for every unit except Quarter, which uses
 * a shared formatter object. DisplayText applies that format to Date. DateTimeRange and ToString
 * get the span's length from DateTimeHelper.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using System.Globalization;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Language;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    public class SimpleDateTimeDescriptor:IDateTimeDescriptor, ICloneable<IDateTimeDescriptor>
    {
        /// <summary>
        /// Shared by all instances; it is created on the first read of Quarter and then reused.
        /// </summary>
        static IFormatProvider _quarter;
        IFormatProvider localProvider;
        public IFormatProvider LocalProvider
        {
            get
            {
                // Built on first read from core.CultureInfo. A value set earlier is kept and used
                // instead.
                if (localProvider == null)
                    localProvider =new  CultureInfo(core.CultureInfo);
                return localProvider;

            }
            set { localProvider = value; }
        }

       

        public static IFormatProvider Quarter
        {
            get
            {
                if (_quarter == null)
                    _quarter = new QuaterDateTimeFormmater2();
                return _quarter;
            }
        }

        /// <summary>
        /// These are per-instance pattern strings. Changing one affects only the labels of this
        /// descriptor.
        /// </summary>
        public String Minute=core.D_Formatter_Min;
        public String Hour=core.D_Formatter_Hour ;
        public String WeekDay= core.D_Formatter_WeekDay;
        public String Day= core.D_Formatter_Day ;
        public String Week= core.D_Formatter_Week ;
        public String Month= core.D_Formatter_Month ;
        public String BigMonth = core.D_Formatter_BigMonth;
        public String Year= core.D_Formatter_Year ;  

        public SimpleDateTimeDescriptor(int range,DateTimeType dateTimeType)
        {
            DateTimeType = dateTimeType;
            Range = range;
        }

        DateTime _date;
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        int _range;
        public int Range
        {
            get
            {
                return _range;
            }
            set
            {
                _range = value;
            }
        }

        public object Description
        {
            get
            {
                // The default branch handles Year and any other enum value not listed above.
                switch (DateTimeType)
                {
                    case DateTimeType.Minute:
                        return Minute;   
                    case DateTimeType.Hour:
                        return Hour;   
                    case DateTimeType.WeekDay:
                        return WeekDay; 
                    case DateTimeType.Day:
                        return Day;  
                    case DateTimeType.Week:
                        return Week;
                    case DateTimeType.Month:
                        return Month;
                    case DateTimeType.BigMonth:
                        return BigMonth;
                    case DateTimeType.Quarter:
                        return Quarter;
                    default:
                        return Year; 
                }

            }
            set
            {
                
            }
        }


        DateTimeType _dateTimeType;
        public DateTimeType DateTimeType
        {
            get
            {
                return _dateTimeType;
            }
            set
            {
                _dateTimeType = value;
            }
        }

        public TimeSpan DateTimeRange
        {
            // The length depends on Date as well as on DateTimeType and Range, so set Date before
            // reading this.
            get { return DateTimeHelper.GetDateTimeRange(Date,DateTimeType ,Range); }
        }

        public string DisplayText
        {
            get
            {
                // The checks run in order and the first match wins. Quarter's formatter goes to
                // the first or second branch. A string such as Day falls to the last branch and is
                // used as a DateTime pattern with LocalProvider.
                if (Description is ICustomFormatter)
                    return (Description as ICustomFormatter).Format(string.Empty, Date, null);
                else if (Description is IFormatProvider)
                    return Date.ToString(Description as IFormatProvider);
                else
                    return Date.ToString(Description.ToString(),LocalProvider);
            }
        }


        public override string ToString()
        {
            // Gives the span length in milliseconds, formatted with the current culture.
            return DateTimeRange.TotalMilliseconds.ToString();
        }

        public IDateTimeDescriptor Clone()
        {
            // The copy gets only Range and DateTimeType. Date keeps its default value, and the
            // format fields and LocalProvider start fresh.
            return new SimpleDateTimeDescriptor(Range,DateTimeType);
        }
    }
}
