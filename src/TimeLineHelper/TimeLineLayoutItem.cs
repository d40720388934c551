/*
 * Holds a layout position and size together with its date descriptor. Clone copies the four
 * numbers and clones Data, so Data must be non-null when cloning.
 */
using System;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TimeLineHelper
{
    public class TimeLineLayoutItem : ICloneable<TimeLineLayoutItem>
    {
        public TimeLineLayoutItem Clone()
        {
            return new TimeLineLayoutItem
            {
                X = X,
                Y = Y,
                Height = Height,
                Width = Width,
                Data = Data.Clone()
            };
        }
        public IDateTimeDescriptor Data { get; set; }
        public double Height { get; set; }

        public double Width { get; set; }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
