/*
 * Describes one time-line cell by a date, a unit of time and a count of units, and turns them into
 * a label and a time span. Description picks the format for the current unit: either one of the
 * public format strings or the shared quarter formatter. DisplayText then formats Date with that
 * choice. DateTimeRange asks DateTimeHelper for the span that the date, unit and count cover.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Language;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
	public class SimpleDateTimeDescriptor2 : IDateTimeDescriptor, ICloneable<IDateTimeDescriptor>
	{
		/// <summary>
		/// Per-unit format strings, defaulting to values from core; as public fields they can be
		/// replaced on each instance.
		/// </summary>
		public string Minute = core.S_Formatter_Min;
		public string Hour = core.S_Formatter_Hour;
		public string WeekDay = core.S_Formatter_WeekDay;
		public string Day = core.S_Formatter_Day;
		public string Week = core.S_Formatter_Week;
		public string Month = core.S_Formatter_Month;
		public string BigMonth = core.S_Formatter_BigMonth;
		public string Year = core.S_Formatter_Year;
		private static IFormatProvider _quarter;
		private IFormatProvider localProvider;
		private DateTime _date;
		private int _range;
		private DateTimeType _dateTimeType;
		/// <summary>
		/// Created on first read and then shared by every instance.
		/// </summary>
		public static IFormatProvider Quarter
		{
			get
			{
				if (_quarter == null)
				{
					_quarter = new QuaterDateTimeFormmater2();
				}
				return _quarter;
			}
		}
		public IFormatProvider LocalProvider
		{
			get
			{
				if (localProvider == null)
				{
					// Built from core.CultureInfo on first read, unless a provider was assigned
					// before.
					localProvider = new System.Globalization.CultureInfo(core.CultureInfo);
				}
				return localProvider;
			}
			set
			{
				localProvider = value;
			}
		}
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
					// Any unit not listed above, Year included, falls back to the Year string.
					default:
						return Year;
				}
			}
			// Assigned values are discarded; Description always follows DateTimeType.
			set
			{
			}
		}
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
			get
			{
				return DateTimeHelper.GetDateTimeRange(Date, DateTimeType, Range);
			}
		}
		public string DisplayText
		{
			get
			{
				// A custom formatter gets the date with an empty format and no provider, a plain
				// provider applies its own default pattern, and anything else is treated as a
				// format string used with LocalProvider.
				if (Description is System.ICustomFormatter)
				{
					return (Description as System.ICustomFormatter).Format(string.Empty, Date, null);
				}
				if (Description is IFormatProvider)
				{
					return Date.ToString(Description as IFormatProvider);
				}
				return Date.ToString(Description.ToString(), LocalProvider);
			}
		}
		public SimpleDateTimeDescriptor2(int range, DateTimeType dateTimeType)
		{
			DateTimeType = dateTimeType;
			Range = range;
		}
		public override string ToString()
		{
			// Gives the span in milliseconds, so a one-hour span yields "3600000".
			return DateTimeRange.TotalMilliseconds.ToString();
		}
		public IDateTimeDescriptor Clone()
		{
			// Date and any changed format strings are not copied; the clone starts with a default
			// Date and the core strings.
			return new SimpleDateTimeDescriptor2(Range, DateTimeType);
		}
	}
}
