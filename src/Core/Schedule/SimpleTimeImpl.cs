/*
 * Holds a start and end time, with separate flags for whether each is set, and derives the span
 * between them in milliseconds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule {
    public class SimpleTimeImpl : ITime {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// EndDate minus StartDate: one second apart gives 1000, and an end before the start gives
        /// a negative value.
        /// </summary>
        public double TotalMilliseconds {
            get {
                return this.EndDate.Subtract(this.StartDate).TotalMilliseconds;
            }
            set {
            }
        }

        public bool HasStartDate { get; set; }

        public bool HasEndDate { get; set; }
    }
}
