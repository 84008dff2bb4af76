/*
 * Holds a start TimeSpan, an end TimeSpan and an integer interval, each parsed from a string by
 * its own setter through extension methods.
 */
using System;
using System.Runtime.CompilerServices;
using LiveCaptureCommons.Extensions;

namespace LiveCaptureCommons.Helpers
{
    public class HolterInterval
    {
		public TimeSpan TimeStart { get; private set; }

		public TimeSpan TimeEnd { get; private set; }

		/// <summary>
		/// Private setters make the three Set methods the only way to change these values.
		/// </summary>
		public int Interval { get; private set; }

		public void SetTimeStart(string timeStart)
		{
			this.TimeStart = timeStart.ToTimeSpanFromTime();
		}

		public void SetTimeEnd(string timeEnd)
		{
			this.TimeEnd = timeEnd.ToTimeSpanFromTime();
		}

		public void SetInterval(string interval)
		{
			Interval = interval.ToInt();
		}
	}
}
