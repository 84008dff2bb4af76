/*
 * Holds the settings and state of a second-order (biquad) filter. The Set methods store the type
 * code, the sample rate and f0. The other fields hold coefficients and two sets of sample history,
 * with the suffixes _l and _r.
 */
using System;
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Helpers
{
    public class BiquadHelper
    {
		/// <summary>
		/// These codes (0 to 3) are meant for SetFilterType, which stores any Int32 without
		/// checking it.
		/// </summary>
		public const Int32 FILTER_LOWPASS = 0, FILTER_HIGHPASS = 1, FILTER_BANDPASS = 2, FILTER_NOTCH = 3;

		private Int32 Fs;
		private Int32 mFilterType;
		private FilterParameterType mParameterType;

		private Double x_1_l;
		private Double x_2_l;
		private Double y_1_l;
		private Double y_2_l;
		private Double x_1_r;
		private Double x_2_r;
		private Double y_1_r;
		private Double y_2_r;
		private Double b0;
		private Double a0;
		private Double b1;
		private Double a1;
		private Double b2;
		private Double a2;
		/// <summary>
		/// These fields are named for the standard biquad coefficients divided by a0, for example
		/// b0a0 = b0 / a0.
		/// </summary>
		private Double b0a0;
		private Double b1a0;
		private Double b2a0;
		private Double a1a0;
		private Double a2a0;
		private Double f0;
		private Double dBgain;
		private Int32 Q;
		private Int32 BW;
		private Int32 S;

		/// <summary>
		/// 2π is the factor in the angular step 2π·f0/Fs; for example, f0 = 50 and Fs = 500 give
		/// about 0.628 rad.
		/// </summary>
		private const Double TWO_PI = 2 * Math.PI;

		public void SetFilterType(Int32 type)
		{
			mFilterType = type;
		}

		public void SetSampleRate(Int32 sampleRate)
		{
			Fs = sampleRate;
		}

		public void SetF0(Double freq)
		{
			f0 = freq;
		}
	}
}
