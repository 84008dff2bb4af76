/*
 * Keeps the EcgReport to be filled, along with beat-detection settings: a minimum RR value, two
 * flags and a state enum for searching a feature's start and end. CalculateReport takes a jagged
 * array of waves, a feature list and the sample rate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LiveCaptureCommons.Extensions;

namespace LiveCaptureCommons.Helpers
{
    public class EcgQrsDetectionHelper
	{
		#region Fields
		private EcgReport ecgReport;
		#endregion

		#region Properties
		public EcgReport Report { set => ecgReport = value; }
		#endregion

		#region Settings

		private const Boolean CALCULATE_ALL = false;
		private const Double MinRR = 0.1;
		private const Boolean IntegrationSkip = true;

		/// <summary>
		/// The explicit values 0, 1 and 2 keep casts to and from Int32 stable.
		/// </summary>
		private enum FeatureStates
		{
			SearchStart = 0,
			SearchEnd = 1,
			SearchPending = 2
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateReport(Double[][] waves, List<EcgFeature> features, Int32 samplesPerSecond)
		{
		}
	}
}
