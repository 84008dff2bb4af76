/*
 * Stores start/end TimeSpan pairs for a day, a night and a special period behind write-only
 * properties. Nothing checks that a start comes before its end, so a range crossing midnight, such
 * as 22:00 to 06:00, is kept exactly as given.
 */
using System;

namespace LiveCaptureCommons.Helpers
{
    public class HolterTimeRange
    {
        private TimeSpan dayStartTime;
        private TimeSpan dayEndTime;
        private TimeSpan nightStartTime;
        private TimeSpan nightEndTime;
        /// <summary>
        /// If never set, both ends of the special pair stay TimeSpan.Zero.
        /// </summary>
        private TimeSpan specialStartTime;
        private TimeSpan specialEndTime;

        public TimeSpan DayStartTime
        {
            set => dayStartTime = value;
        }

        public TimeSpan DayEndTime
        {
            set => dayEndTime = value;
        }

        public TimeSpan NightStartTime
        {
            set => nightStartTime = value;
        }

        public TimeSpan NightEndTime
        {
            set => nightEndTime = value;
        }

        public TimeSpan SpecialStartTime
        {
            set => specialStartTime = value;
        }

        public TimeSpan SpecialEndTime
        {
            set => specialEndTime = value;
        }
    }
}
