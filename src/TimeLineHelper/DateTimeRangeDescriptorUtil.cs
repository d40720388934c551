/*
 * Chooses a tick step for a time axis from an ordered table of candidate date-time spans, given a
 * zoom in milliseconds per unit of width. Each table maps a descriptor to an offset. A span counts
 * as wide enough when its TotalMilliseconds divided by the zoom reaches a minimum width.
 * GetDateTimeRangeDescriptor takes the first wide-enough entry and moves forward by its offset.
 * GetNextZoom, GetPreZoom and GetZoomToIndex work the other way, returning the zoom at which a
 * chosen span is exactly the minimum width. All of them rely on the dictionaries enumerating
 * entries in the order they were added.
 */
using System;
using System.Collections.Generic;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    public static class DateTimeRangeDescriptorUtil
    {
        /// <summary>
        /// Built on first access and then shared. Every caller gets the same mutable dictionary, so
        /// changing it alters all later lookups.
        /// </summary>
        static Dictionary<IDateTimeDescriptor, int> _defaultDateTimeRangeDescriptor = null;
        /// <summary>
        /// Every offset here is 0, so a lookup in this table returns the first wide-enough span
        /// itself.
        /// </summary>
        public static Dictionary<IDateTimeDescriptor, int> DefaultDateTimeRangeDescriptor
        {
            get
            {
                if (_defaultDateTimeRangeDescriptor == null)
                {
                    _defaultDateTimeRangeDescriptor =new Dictionary<IDateTimeDescriptor,int>();
                    // Dictionary.Add throws if two descriptors compare equal, so each entry must
                    // be distinct under the descriptor's equality.
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(1, DateTimeType.Minute), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(5, DateTimeType.Minute), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(10, DateTimeType.Minute), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(15, DateTimeType.Minute), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(30, DateTimeType.Minute), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(1, DateTimeType.Hour), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(2, DateTimeType.Hour), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(6, DateTimeType.Hour), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(12, DateTimeType.Hour), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(1, DateTimeType.WeekDay), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(2, DateTimeType.Day), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(4, DateTimeType.Day), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(7, DateTimeType.Day), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(1, DateTimeType.Month), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(1, DateTimeType.Quarter), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(2, DateTimeType.Quarter), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(1, DateTimeType.Year), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(2, DateTimeType.Year), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(5, DateTimeType.Year), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(10, DateTimeType.Year), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(20, DateTimeType.Year), 0);
                    _defaultDateTimeRangeDescriptor.Add(new SimpleDateTimeDescriptor(50, DateTimeType.Year), 0);
                }
                return _defaultDateTimeRangeDescriptor;
            }
        }
        static Dictionary<IDateTimeDescriptor, int> _defaultDateTimeRangeDescriptor2 = null;
        /// <summary>
        /// The same kind of ladder built from SimpleDateTimeDescriptor2, with nonzero offsets that
        /// make GetDateTimeRangeDescriptor skip past the first wide-enough span.
        /// </summary>
        public static Dictionary<IDateTimeDescriptor, int> DefaultDateTimeRangeDescriptor2
        {
            get
            {
                if (_defaultDateTimeRangeDescriptor2 == null)
                {
                    _defaultDateTimeRangeDescriptor2 = new Dictionary<IDateTimeDescriptor, int>();
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(1, DateTimeType.Minute),        1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(5, DateTimeType.Minute),        1);
                    // Example: if this 10-minute entry is the first wide enough, it sits at index
                    // 2, and its offset of 3 selects index 5, the 1-hour entry.
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(10, DateTimeType.Minute),       3);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(15, DateTimeType.Minute),       2);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(30, DateTimeType.Minute),       1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(1, DateTimeType.Hour),          2);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(2, DateTimeType.Hour),          1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(6, DateTimeType.Hour),          2);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(12, DateTimeType.Hour),         1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(1, DateTimeType.Day),           3);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(2, DateTimeType.Day),           3);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(4, DateTimeType.Day),           2);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(1, DateTimeType.Week),          1);

                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(1, DateTimeType.Month),         1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(1, DateTimeType.Quarter),       2);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(2, DateTimeType.Quarter),       1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(1, DateTimeType.Year),          1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(2, DateTimeType.Year),          1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(5, DateTimeType.Year),          1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(10, DateTimeType.Year),         1);
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(20, DateTimeType.Year),         1);
                    // The final entry has offset 0; a larger offset here would be clamped back to
                    // this same entry anyway.
                    _defaultDateTimeRangeDescriptor2.Add(new SimpleDateTimeDescriptor2(50, DateTimeType.Year),      0);
                }
                return _defaultDateTimeRangeDescriptor2;
            }
        }
        /// <summary>
        /// Returns the first step whose span, divided by zoom, covers at least
        /// minDateTimeRangeWidth, moved on by that entry's offset. If no step is wide enough, the
        /// last step is returned. An empty dictionary gives null.
        /// </summary>
        public static IDateTimeDescriptor GetDateTimeRangeDescriptor(Dictionary<IDateTimeDescriptor, int> dateTimeDescriptor,double minDateTimeRangeWidth, double zoom)
        {
           
            double total = 0;
             IDateTimeDescriptor last= null;
            int index = 0;
            // Keys are visited in enumeration order, and index tracks the position of the current
            // entry by counting the too-narrow entries before it.
            foreach (KeyValuePair<IDateTimeDescriptor, int> des in dateTimeDescriptor)
            {
                total = des.Key.DateTimeRange.TotalMilliseconds;
                // Worked number: a span of 300000 ms at zoom 5000 is 60 wide, which passes a
                // minimum of 50. A zoom of 0 makes the quotient infinite for a positive span, so
                // the first entry passes.
                if (total / zoom >= minDateTimeRangeWidth)
                {
                    int offset = des.Value;
                    if (offset == 0)
                    {
                        return des.Key;
                    }
                    // Keys are copied to an array only when an offset is needed, because
                    // Dictionary has no positional access.
                    int count = dateTimeDescriptor.Values.Count;
                    IDateTimeDescriptor[] keys = new IDateTimeDescriptor[count];
                   
                    dateTimeDescriptor.Keys.CopyTo(keys, 0);

                    // When the offset runs past the end, the last key is returned.
                    if (index + offset >= count)
                    {
                        return keys[count - 1];
                    }
                    else
                    {
                        // index equals the number of narrower entries before this one, so index +
                        // offset is the position that many steps further on.
                        return keys[index + offset];
                    }
                    
                }
                else
                {
                    last = des.Key;
                    index++;
                }
            }
            return last;
        }
        /// <summary>
        /// Uses the first table, whose zero offsets make this a plain first-fit search.
        /// </summary>
        public static IDateTimeDescriptor GetDateTimeRangeDescriptor(double minDateTimeRangeWidth, double zoom)
        {
           return GetDateTimeRangeDescriptor(DefaultDateTimeRangeDescriptor, minDateTimeRangeWidth, zoom);
        }

        /// <summary>
        /// Returns a zoom that makes the step after the first wide-enough one exactly
        /// minDateTimeRangeWidth wide. If that step is the last one, it is used itself. If none is
        /// wide enough, the last step is used.
        /// </summary>
        public static double GetNextZoom(Dictionary<IDateTimeDescriptor, int> dateTimeDescriptor, double minDateTimeRangeWidth, double currentZoom)
        {

            // If the dictionary is empty, total stays 0 and the method returns 0.
            double total = 0;
           
            IEnumerator<IDateTimeDescriptor> it =dateTimeDescriptor.Keys.GetEnumerator();
            IDateTimeDescriptor des = null;
           
            while (it.MoveNext())
            {
                des = it.Current;
                total = des.DateTimeRange.TotalMilliseconds;
                if (total / currentZoom >= minDateTimeRangeWidth)
                {
                   
                   // Advancing the same enumerator moves to the following span; if there is none,
                   // total keeps the wide-enough span's value.
                   if(it.MoveNext())
                   {
                       total = it.Current.DateTimeRange.TotalMilliseconds;
                   }
                   break;
                    
                }
            }
            // Example: with a minimum of 50, a following span of 600000 ms gives a zoom of 12000,
            // at which that span is exactly 50 wide.
            return total / minDateTimeRangeWidth;
            
        }

        /// <summary>
        /// Returns the zoom that makes the span just before the first wide-enough one exactly
        /// minDateTimeRangeWidth wide. If the first entry already passes, that entry is used; if
        /// none passes, the last entry is used.
        /// </summary>
        public static double GetPreZoom(Dictionary<IDateTimeDescriptor, int> dateTimeDescriptor, double minDateTimeRangeWidth, double currentZoom)
        {

            double total = 0;
            double preTotal = 0;
            IEnumerator<IDateTimeDescriptor> it = dateTimeDescriptor.Keys.GetEnumerator();
           
            // The do loop reads Current before any check, so the dictionary must have at least one
            // entry.
            if (it.MoveNext())
            {
                // Seeding preTotal with the first span supplies the result used when that span
                // already passes.
                preTotal = it.Current.DateTimeRange.TotalMilliseconds;
            }

            do
            {
                    total = it.Current.DateTimeRange.TotalMilliseconds;
                    if (total / currentZoom >= minDateTimeRangeWidth)
                    {

                        break;

                    }
                    // preTotal trails total by one entry, so at the break it holds the span before
                    // the passing one.
                    preTotal = total;
               
            } while(it.MoveNext());
           
            return preTotal / minDateTimeRangeWidth;

        }

        /// <summary>
        /// Returns the zoom that makes the span at position index exactly minDateTimeRangeWidth
        /// wide. An index past the end gives the last span, and a negative index gives the first.
        /// Requires a non-empty dictionary.
        /// </summary>
        public static double GetZoomToIndex(Dictionary<IDateTimeDescriptor, int> dateTimeDescriptor, double minDateTimeRangeWidth, int index)
        {

            double total = 0;
            IEnumerator<IDateTimeDescriptor> it = dateTimeDescriptor.Keys.GetEnumerator();
            IDateTimeDescriptor des = null;
            int i = 0;
            it.MoveNext();
            do
            {
                des = it.Current;
                total = des.DateTimeRange.TotalMilliseconds;
                // Example for index 2: entries 0, 1 and 2 are read, i reaches 3, and 3 <= 2 fails,
                // so total holds entry 2. MoveNext runs before the i check, so the enumerator
                // steps once more without its value being read.
                i++;
            } while (it.MoveNext() && i <= index);
            return total  / minDateTimeRangeWidth;
        }
    }
}
