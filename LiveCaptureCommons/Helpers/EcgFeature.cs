/*
 * Holds the landmarks of one detected beat: QRS start and end, Q, R, S, and P and T each with a
 * start and end. Each of the eleven landmarks is a Double value paired with an Int32 index,
 * written through write-only properties into private fields. Any landmark left unset stays 0,
 * which is also a valid index, so 0 cannot mark a missing point.
 */
using System;

namespace LiveCaptureCommons.Helpers
{
    public class EcgFeature
    {
		private Double qrsStart;
		private Int32 qrsStartIndex;
		private Double qrsEnd;
		private Int32 qrsEndIndex;
		private Double q;
		private Int32 qIndex;
		private Double r;
		private Int32 rIndex;
		private Double s;
		private Int32 sIndex;
		private Double p;
		private Int32 pIndex;
		private Double pStart;
		private Int32 pStartIndex;
		private Double pEnd;
		private Int32 pEndIndex;
		private Double t;
		private Int32 tIndex;
		private Double tStart;
		private Int32 tStartIndex;
		private Double tEnd;
		private Int32 tEndIndex;

		/// <summary>
		/// Each value setter has a matching Index setter. Setting R at index 250 takes two calls, R
		/// and RIndex, and nothing keeps the pair in step.
		/// </summary>
		public Double QrsStart { set => qrsStart = value; }
		public Int32 QrsStartIndex { set => qrsStartIndex = value; }
		public Double QrsEnd { set => qrsEnd = value; }
		public Int32 QrsEndIndex { set => qrsEndIndex = value; }
		public Double Q { set => q = value; }
		public Int32 QIndex { set => qIndex = value; }
		public Double R { set => r = value; }
		public Int32 RIndex { set => rIndex = value; }
		public Double S { set => s = value; }
		public Int32 SIndex { set => sIndex = value; }
		public Double P { set => p = value; }
		public Int32 PIndex { set => pIndex = value; }
		public Double PStart { set => pStart = value; }
		public Int32 PStartIndex { set => pStartIndex = value; }
		public Double PEnd { set => pEnd = value; }
		public Int32 PEndIndex { set => pEndIndex = value; }
		public Double T { set => t = value; }
		public Int32 TIndex { set => tIndex = value; }
		public Double TStart { set => tStart = value; }
		public Int32 TStartIndex { set => tStartIndex = value; }
		public Double TEnd { set => tEnd = value; }
		public Int32 TEndIndex { set => tEndIndex = value; }
	}
}
