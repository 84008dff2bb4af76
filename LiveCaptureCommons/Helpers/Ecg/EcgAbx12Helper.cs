/*
 * Turns fixed-layout 12-lead device packets into lead lists. ParseDataInternal pulls eight
 * little-endian 16-bit samples (II, III, V1 to V6) from one packet and appends one to each channel
 * list. NormalizeData copies these lists into Leads as raw doubles, and CalculateData appends
 * calibrated values for them. ParseData and ParseRealTimeData compare the number of samples
 * received with the number expected and add filler to cover gaps. The channel lists, the shared
 * sample field and mPackageMissingCalculated persist across calls; Clear empties the channel lists
 * and the filler count.
 */
using System;
using System.Collections.Generic;
using Exception = System.Exception;
using Type = System.Type;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Services;
using LiveCaptureCommons.Extensions;
using LiveCaptureCommons.Values;

namespace LiveCaptureCommons.Helpers.Ecg
{
	public partial class EcgAbx12Helper : EcgAbxBase
	{
		/// <summary>
		/// A slope (Cbrk) and intercept (Cbrb) pair for each of the eight channels; the
		/// CoefficientIndexSet methods overwrite all eight pairs for every sample, and only the
		/// slopes can be read back.
		/// </summary>
		private class CalibrationData
		{
			private double mCoefficientBrk54_II, mCoefficientBrb54_II;
			private double mCoefficientBrk54_III, mCoefficientBrb54_III;
			private double mCoefficientBrk54_V1, mCoefficientBrb54_V1;
			private double mCoefficientBrk54_V2, mCoefficientBrb54_V2;
			private double mCoefficientBrk54_V3, mCoefficientBrb54_V3;
			private double mCoefficientBrk54_V4, mCoefficientBrb54_V4;
			private double mCoefficientBrk54_V5, mCoefficientBrb54_V5;
			private double mCoefficientBrk54_V6, mCoefficientBrb54_V6;

			public double CbrkV1
			{
				get => mCoefficientBrk54_V1;
				set => mCoefficientBrk54_V1 = value;
			}

			public double CbrbV1
			{
				set => mCoefficientBrb54_V1 = value;
			}

			public double CbrkV2
			{
				get => mCoefficientBrk54_V2;
				set => mCoefficientBrk54_V2 = value;
			}

			public double CbrbV2
			{
				set => mCoefficientBrb54_V2 = value;
			}

			public double CbrkV3
			{
				get => mCoefficientBrk54_V3;
				set => mCoefficientBrk54_V3 = value;
			}

			public double CbrbV3
			{
				set => mCoefficientBrb54_V3 = value;
			}

			public double CbrkV4
			{
				get => mCoefficientBrk54_V4;
				set => mCoefficientBrk54_V4 = value;
			}

			public double CbrbV4
			{
				set => mCoefficientBrb54_V4 = value;
			}

			public double CbrkV5
			{
				get => mCoefficientBrk54_V5;
				set => mCoefficientBrk54_V5 = value;
			}

			public double CbrbV5
			{
				set => mCoefficientBrb54_V5 = value;
			}

			public double CbrkV6
			{
				get => mCoefficientBrk54_V6;
				set => mCoefficientBrk54_V6 = value;
			}

			public double CbrbV6
			{
				set => mCoefficientBrb54_V6 = value;
			}

			public double CbrkII
			{
				get => mCoefficientBrk54_II;
				set => mCoefficientBrk54_II = value;
			}

			public double CbrbII
			{
				set => mCoefficientBrb54_II = value;
			}

			public double CbrkIII
			{
				get => mCoefficientBrk54_III;
				set => mCoefficientBrk54_III = value;
			}

			public double CbrbIII
			{
				set => mCoefficientBrb54_III = value;
			}
		}

		/// <summary>
		/// Readonly and created in the constructor, so the null check on it in CalculateData always
		/// passes.
		/// </summary>
		private readonly CalibrationData mCalibrationData;
		/// <summary>
		/// One list per channel, appended in step by ParseDataInternal and FillMissingPackage;
		/// NormalizeData and CalculateData use them only when all eight lists have equal length.
		/// </summary>
		private List<short> mChannelII;
		private List<short> mChannelIII;
		private List<short> mChannelV1;
		private List<short> mChannelV2;
		private List<short> mChannelV3;
		private List<short> mChannelV4;
		private List<short> mChannelV5;
		private List<short> mChannelV6;
		/// <summary>
		/// Number of filler blocks added so far; ParseData counts each one as the EcgDataRangeMax / 5
		/// extra samples it added.
		/// </summary>
		private int mPackageMissingCalculated;

		/// <summary>
		/// ParseDataInternal sets this to null at the start of each parse, and ParseRealTimeData
		/// records the parsed packet's calibrated leads in it and hands them to the caller.
		/// </summary>
		private PackageObj mLastPackage;

		/// <summary>
		/// Shared across methods: after a parse it holds the last value decoded (V6), and every
		/// CoefficientIndexSet method uses it to compute intercepts.
		/// </summary>
		short sample;

		/** USB package type */
		private const bool TEST_SIGNAL = false;
		private const   byte USB_START_COMMAND_CODE      = 0x01;
		private const byte USB_START_COMMAND_TEST_CODE = 0x02;
		private const   byte USB_STOP_COMMAND_CODE       = 0x00;
		private const   byte USB_HID_INDEX               = 0x00;
		private const   byte USB_CRC8_INDEX              = 0x01;
		private const   byte USB_HANDLER_FUNCTION_NUMBER = 2;
		private const   byte USB_FREQ_MULTI              = 5;
		private const   byte USB_AVERAGE                 = 5;
		private const   byte USB_CRUTCHES                = 0;
		private const   byte USB_START_COMMAND_REJECT    = 0;

		/** Package's indentificator byte */
		private const byte USB_PACKAGE_ID_IDENTIFICATOR = 0x03;

		/** Package's type byte with calibration data */
		private const byte USB_PACKAGE_ID_CALIBRATION = 0x01;

		/** Package's type byte with ecg data */
		private const byte USB_PACKAGE_ID_ECG = 0x02;

		/** Byte to track package's inner type */
		private const byte USB_INDEX_SET_0 = 0x00;
		private const byte USB_INDEX_SET_1 = 0x01;
		private const byte USB_INDEX_SET_2 = 0x02;

		private const int LEADS_COUNT = 12;
		private double sampleII;
		private double sampleIII;

		public EcgAbx12Helper() : base()
		{
			mChannelII = new List<short>();
			mChannelIII = new List<short>();
			mChannelV1 = new List<short>();
			mChannelV2 = new List<short>();
			mChannelV3 = new List<short>();
			mChannelV4 = new List<short>();
			mChannelV5 = new List<short>();
			mChannelV6 = new List<short>();
			mPackageMissingCalculated = 0;
			mCalibrationData = new CalibrationData();
		}

		/// <summary>
		/// Parse failures are logged and swallowed, so the gap check below still runs on whatever
		/// the channel lists hold.
		/// </summary>
		public override void ParseData()
		{
			try
			{
				ParseDataInternal(EcgData);
			}
			catch (Exception e)
			{
				e.Log(GetType());
			}

			// Expected minus received samples for lead II, each filler block counting the samples
			// it added. With EcgDataRangeMax 500, Packages 3, no fillers yet and 200 samples: 100 * 0
			// + 100 * 3 - 200 = 100 missing.
			int missingCount = EcgDataRangeMax / 5 * mPackageMissingCalculated + EcgDataRangeMax / 5 * Packages - mChannelII.Count;

			// Fills when the shortfall equals EcgDataRangeMax or is any positive value below it; a
			// shortfall above EcgDataRangeMax, or none, adds nothing.
			if (missingCount == EcgDataRangeMax || (missingCount < EcgDataRangeMax && missingCount > 0))
			{
				FillMissingPackage(missingCount);
			}
		}

		/// <summary>
		/// Adds one block of filler to every channel whatever the size of the gap, and counts it so
		/// that the next ParseData expects the EcgDataRangeMax / 5 samples it added.
		/// </summary>
		private void FillMissingPackage(int missingCount)
		{
			AddPackageMissing(ref mChannelII);
			AddPackageMissing(ref mChannelIII);
			AddPackageMissing(ref mChannelV1);
			AddPackageMissing(ref mChannelV2);
			AddPackageMissing(ref mChannelV3);
			AddPackageMissing(ref mChannelV4);
			AddPackageMissing(ref mChannelV5);
			AddPackageMissing(ref mChannelV6);

			++mPackageMissingCalculated;
		}

		private void AddPackageMissing(ref List<short> channel)
		{
		    // Adds EcgDataRangeMax / 5 copies of 0x007F (127); with EcgDataRangeMax 500 that is
		    // 100 values per channel.
		    for (int i = 0; i < EcgDataRangeMax / 5; ++i)
				channel.Add((short) 0x007F);
		}

		/// <summary>
		/// Clears Leads and rebuilds twelve lists: leads 1 to 8 are the raw II, III and V1 to V6
		/// samples as doubles, and leads 9 to 12 hold EcgNotFilteredEmpty at every index.
		/// </summary>
		public override void NormalizeData()
		{
			Leads.Clear();

            List<double> tmpLead1 = new List<double>();
            List<double> tmpLead2 = new List<double>();
            List<double> tmpLead3 = new List<double>();
            List<double> tmpLead4 = new List<double>();
            List<double> tmpLead5 = new List<double>();
            List<double> tmpLead6 = new List<double>();
            List<double> tmpLead7 = new List<double>();
            List<double> tmpLead8 = new List<double>();
            List<double> tmpLead9 = new List<double>();
            List<double> tmpLead10 = new List<double>();
            List<double> tmpLead11 = new List<double>();
            List<double> tmpLead12 = new List<double>();
            var size = mChannelII.Count;
            // On any length mismatch the loop is skipped and twelve empty lists are still added,
            // so Leads always ends with twelve entries.
            if (size == mChannelIII.Count && size == mChannelV1.Count && size == mChannelV2.Count &&
                size == mChannelV3.Count && size == mChannelV4.Count && size == mChannelV5.Count &&
                size == mChannelV6.Count)
            {                
                for(var i = 0; i < size; i++)
                {
                    tmpLead1.Add(mChannelII[i]);
                    tmpLead2.Add(mChannelIII[i]);
                    tmpLead3.Add(mChannelV1[i]);
                    tmpLead4.Add(mChannelV2[i]);
                    tmpLead5.Add(mChannelV3[i]);
                    tmpLead6.Add(mChannelV4[i]);
                    tmpLead7.Add(mChannelV5[i]);
                    tmpLead8.Add(mChannelV6[i]);
                    tmpLead9.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                    tmpLead10.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                    tmpLead11.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                    tmpLead12.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                }
            }
            Leads.Add(tmpLead1);
            Leads.Add(tmpLead2);
            Leads.Add(tmpLead3);
            Leads.Add(tmpLead4);
            Leads.Add(tmpLead5);
            Leads.Add(tmpLead6);
            Leads.Add(tmpLead7);
            Leads.Add(tmpLead8);
            Leads.Add(tmpLead9);
            Leads.Add(tmpLead10);
            Leads.Add(tmpLead11);
            Leads.Add(tmpLead12);
        }

		/// <summary>
		/// Appends twelve calibrated lists after whatever Leads already holds; it does not clear
		/// Leads, so after NormalizeData the calibrated set sits at indices 12 to 23.
		/// </summary>
		public override void CalculateData()
		{
			List<double> tmpLead1 = new List<double>();
			List<double> tmpLead2 = new List<double>();
			List<double> tmpLead3 = new List<double>();
			List<double> tmpLead4 = new List<double>();
			List<double> tmpLead5 = new List<double>();
			List<double> tmpLead6 = new List<double>();
			List<double> tmpLead7 = new List<double>();
			List<double> tmpLead8 = new List<double>();
			List<double> tmpLead9 = new List<double>();
			List<double> tmpLead10 = new List<double>();
			List<double> tmpLead11 = new List<double>();
			List<double> tmpLead12 = new List<double>();

            var size = mChannelII.Count;
            // The same length guard as in NormalizeData; a mismatch produces twelve empty lists.
            if (mCalibrationData != null && size == mChannelIII.Count && size == mChannelV1.Count && size == mChannelV2.Count &&
                size == mChannelV3.Count && size == mChannelV4.Count && size == mChannelV5.Count && size == mChannelV6.Count)
			{
                double tmpValII, tmpValIII, tmpVal;
                for (var i = 0; i < size; i++)
                {
                    tmpValII = SampleII(i);
                    tmpValIII = SampleIII(i);
                    // A new AppSettings is built for every sample, and its NotFiltered flag picks
                    // the branch for each of V1 to V6.
                    var application = new AppSettings();

                    double calibration12 = EcgAbx12Values.CBRMV_C * 2;
                    double calibration = 19;
                    // Picks the coefficient set by position within the Packages cycle: with
                    // Packages 3, samples 0, 3 and 6 use set 0, samples 1 and 4 use set 1, and
                    // samples 2 and 5 use set 2. A Packages of zero makes this throw
                    // DivideByZeroException.
                    byte coefficientSet = (byte)(i % Packages);
                    if (coefficientSet == 0)
                        CoefficientIndexSet0(ref i);
                    else if (coefficientSet == 1)
                        CoefficientIndexSet1(ref i);
                    else CoefficientIndexSet2(ref i);
                    
                    /*
                      * Proracun za Lead 1 i Lead 2 sa calibration26
                    */
                    double calibration26 = (EcgAbx12Values.CBRMV_C - calibration) * 2;
                    // Lead 1 subtracts half of this term and lead 2 adds it, so their sum is
                    // calibration26 * 100 * (II + III) whatever the term's value, with
                    // calibration26 being (CBRMV_C - 19) * 2.
                    double tmpLeadD2 = (1.64565 * (tmpValII - 0.66813333333333 * tmpValIII) - 1.645652173913043) * 100;
                    tmpLead1.Add(calibration26 * ((tmpValII) * 100 - tmpLeadD2 / 2));
                    tmpLead2.Add(calibration26 * ((tmpValIII) * 100 + tmpLeadD2 / 2));

                    // For V1 to V6, the filtered branch computes calibration12 * (sample * 100 -
                    // SCORE) * Normalization, with calibration12 twice CBRMV_C; when NotFiltered
                    // is set, the sample is stored unscaled.
                    tmpVal = SampleV1(i);

                    /******************************** Proracun za 3.lead*************************/
                    if (application.DataGatheringSettings.NotFiltered == false)
                        tmpLead3.Add(calibration12 * (tmpVal * 100 - Extensions.DoubleValues.SCORE) * Normalization);
                    else
                        tmpLead3.Add(tmpVal);

                    /******************************** Proracun za 4.lead*************************/
                    tmpVal = SampleV2(i);
                    if (application.DataGatheringSettings.NotFiltered == false)
                        tmpLead4.Add(calibration12 * (tmpVal * 100 - Extensions.DoubleValues.SCORE) * Normalization);
                    else tmpLead4.Add(tmpVal);

                    /******************************** Proracun za 5.lead*************************/
                    tmpVal = SampleV3(i);
                    if (application.DataGatheringSettings.NotFiltered == false)
                        tmpLead5.Add(calibration12 * (tmpVal * 100 - Extensions.DoubleValues.SCORE) * Normalization);
                    else tmpLead5.Add(tmpVal);

                    /******************************** Proracun za 6.lead*************************/
                    tmpVal = SampleV4(i);
                    if (application.DataGatheringSettings.NotFiltered == false)
                        tmpLead6.Add(calibration12 * (tmpVal * 100 - Extensions.DoubleValues.SCORE) * Normalization);
                    else tmpLead6.Add(tmpVal);

                    /******************************** Proracun za 7.lead*************************/
                    tmpVal = SampleV5(i);
                    if (application.DataGatheringSettings.NotFiltered == false)
                        tmpLead7.Add(calibration12 * (tmpVal * 100 - Extensions.DoubleValues.SCORE) * Normalization);
                    else tmpLead7.Add(tmpVal);

                    /******************************** Proracun za 8.lead*************************/
                    tmpVal = SampleV6(i);
                    if (application.DataGatheringSettings.NotFiltered == false)
                        tmpLead8.Add(calibration12 * (tmpVal * 100 - Extensions.DoubleValues.SCORE) * Normalization);
                    else tmpLead8.Add(tmpVal);

                    // Leads 9 to 12 get the same constant for every sample, computed from the
                    // filler value 0x007F rather than from any channel.
                    tmpLead9.Add((0x007F - Extensions.DoubleValues.SCORE) * Normalization * calibration26);
                    tmpLead10.Add((0x007F - Extensions.DoubleValues.SCORE) * Normalization * calibration26);
                    tmpLead11.Add((0x007F - Extensions.DoubleValues.SCORE) * Normalization * calibration26);
                    tmpLead12.Add((0x007F - Extensions.DoubleValues.SCORE) * Normalization * calibration26);
                }
			}

            Leads.Add(tmpLead1);
			Leads.Add(tmpLead2);
			Leads.Add(tmpLead3);
			Leads.Add(tmpLead4);
			Leads.Add(tmpLead5);
			Leads.Add(tmpLead6);
			Leads.Add(tmpLead7);
			Leads.Add(tmpLead8);
			Leads.Add(tmpLead9);
			Leads.Add(tmpLead10);
			Leads.Add(tmpLead11);
			Leads.Add(tmpLead12);
		}

        /// <summary>
        /// For each channel, sets the slope to its set-0 constant and the intercept to sample -
        /// slope * i, where sample is the shared field and not that channel's value; with sample
        /// 200, slope 0.5 and i 4, the intercept is 198. i is passed by ref but not changed.
        /// </summary>
        private void CoefficientIndexSet0(ref int i)
		{
			mCalibrationData.CbrkV1 = EcgAbx12Values.CBRK_V1_0;
			mCalibrationData.CbrbV1 = sample - mCalibrationData.CbrkV1 * i;

			mCalibrationData.CbrkV2 = EcgAbx12Values.CBRK_V2_0;
			mCalibrationData.CbrbV2 = sample - mCalibrationData.CbrkV2 * i;

			mCalibrationData.CbrkV3 = EcgAbx12Values.CBRK_V3_0;
			mCalibrationData.CbrbV3 = sample - mCalibrationData.CbrkV3 * i;

			mCalibrationData.CbrkV4 = EcgAbx12Values.CBRK_V4_0;
			mCalibrationData.CbrbV4 = sample - mCalibrationData.CbrkV4 * i;

			mCalibrationData.CbrkV5 = EcgAbx12Values.CBRK_V5_0;
			mCalibrationData.CbrbV5 = sample - mCalibrationData.CbrkV5 * i;

			mCalibrationData.CbrkV6 = EcgAbx12Values.CBRK_V6_0;
			mCalibrationData.CbrbV6 = sample - mCalibrationData.CbrkV6 * i;

			mCalibrationData.CbrkII = EcgAbx12Values.CBRK_II_0;
			mCalibrationData.CbrbII = sample - mCalibrationData.CbrkII * i;

			mCalibrationData.CbrkIII = EcgAbx12Values.CBRK_III_0;
			mCalibrationData.CbrbIII = sample - mCalibrationData.CbrkIII * i;
		}

		/// <summary>
		/// The same computation as CoefficientIndexSet0, using the set-1 slopes.
		/// </summary>
		private void CoefficientIndexSet1(ref int i)
		{
			mCalibrationData.CbrkV1 = EcgAbx12Values.CBRK_V1_1;
			mCalibrationData.CbrbV1 = sample - mCalibrationData.CbrkV1 * i;

			mCalibrationData.CbrkV2 = EcgAbx12Values.CBRK_V2_1;
			mCalibrationData.CbrbV2 = sample - mCalibrationData.CbrkV2 * i;

			mCalibrationData.CbrkV3 = EcgAbx12Values.CBRK_V3_1;
			mCalibrationData.CbrbV3 = sample - mCalibrationData.CbrkV3 * i;

			mCalibrationData.CbrkV4 = EcgAbx12Values.CBRK_V4_1;
			mCalibrationData.CbrbV4 = sample - mCalibrationData.CbrkV4 * i;

			mCalibrationData.CbrkV5 = EcgAbx12Values.CBRK_V5_1;
			mCalibrationData.CbrbV5 = sample - mCalibrationData.CbrkV5 * i;

			mCalibrationData.CbrkV6 = EcgAbx12Values.CBRK_V6_1;
			mCalibrationData.CbrbV6 = sample - mCalibrationData.CbrkV6 * i;

			mCalibrationData.CbrkII = EcgAbx12Values.CBRK_II_1;
			mCalibrationData.CbrbII = sample - mCalibrationData.CbrkII * i;

			mCalibrationData.CbrkIII = EcgAbx12Values.CBRK_III_1;
			mCalibrationData.CbrbIII = sample - mCalibrationData.CbrkIII * i;
		}

		/// <summary>
		/// The same computation as CoefficientIndexSet0, using the set-2 slopes.
		/// </summary>
		private void CoefficientIndexSet2(ref int i)
		{
			mCalibrationData.CbrkV1 = EcgAbx12Values.CBRK_V1_2;
			mCalibrationData.CbrbV1 = sample - mCalibrationData.CbrkV1 * i;

			mCalibrationData.CbrkV2 = EcgAbx12Values.CBRK_V2_2;
			mCalibrationData.CbrbV2 = sample - mCalibrationData.CbrkV2 * i;

			mCalibrationData.CbrkV3 = EcgAbx12Values.CBRK_V3_2;
			mCalibrationData.CbrbV3 = sample - mCalibrationData.CbrkV3 * i;

			mCalibrationData.CbrkV4 = EcgAbx12Values.CBRK_V4_2;
			mCalibrationData.CbrbV4 = sample - mCalibrationData.CbrkV4 * i;

			mCalibrationData.CbrkV5 = EcgAbx12Values.CBRK_V5_2;
			mCalibrationData.CbrbV5 = sample - mCalibrationData.CbrkV5 * i;

			mCalibrationData.CbrkV6 = EcgAbx12Values.CBRK_V6_2;
			mCalibrationData.CbrbV6 = sample - mCalibrationData.CbrkV6 * i;

			mCalibrationData.CbrkII = EcgAbx12Values.CBRK_II_2;
			mCalibrationData.CbrbII = sample - mCalibrationData.CbrkII * i;

			mCalibrationData.CbrkIII = EcgAbx12Values.CBRK_III_2;
			mCalibrationData.CbrbIII = sample - mCalibrationData.CbrkIII * i;
		}
		/// <summary>
		/// Runs the three stages on EcgData with no try block, so parse errors reach the caller;
		/// afterwards Leads holds twelve raw lists followed by twelve calibrated ones.
		/// </summary>
		public override void TestData(int mReadTimeSecs)
		{
			ParseDataInternal(EcgData);
			NormalizeData();
			CalculateData();
		}

		public override void ParseRealTimeData(byte[] bytes, ref List<double>[] leads)
		{
			// Samples expected so far minus those already covered by Packages. With mReadTimeSecs
			// 2, EcgDataRangeMax 500 and Packages 3 this gives 1000 - 300 = 700; then 700 / 5
			// minus an EcgDataPackages of 130 leaves 10 missing.
			int packageSent = mReadTimeSecs * EcgDataRangeMax - (Packages * EcgDataRangeMax/ 5);
			int missingCount = packageSent / 5 - EcgDataPackages;

			// Keeps the caller's list references as they were before parsing; these are the same
			// list objects, not copies.
			List<double>[] prevLeads = new List<double>[LEADS_COUNT];
			for (int i = 0; i < LEADS_COUNT; ++i)
				prevLeads[i] = leads[i];

			try
			{
				EcgData = bytes;
				ParseDataInternal(bytes);
				NormalizeData();
				CalculateData();
				// A packet that fails to parse leaves leads pointing at the caller's own lists.
				mLastPackage = new PackageObj(bytes[5], Leads.GetRange(LEADS_COUNT, LEADS_COUNT).ToArray());
				leads = mLastPackage.Leads;
			}
			catch (Exception e)
			{
				e.Log(GetType());
			}

			// The same window as in ParseData: equal to EcgDataRangeMax, or positive and below it.
			if (missingCount == EcgDataRangeMax || (missingCount < EcgDataRangeMax && missingCount > 0))
			{
				FillMissingPackageEx(missingCount, prevLeads, leads);
			}

			// Emptied so that the next call starts from the bytes it is given.
			EcgData = new byte[0];
		}

		/// <summary>
		/// For each of the twelve leads, appends EcgDataRangeMax / missingCount copies of the
		/// current lead's first value (or EcgNotFilteredEmpty if that lead is empty) to the earlier
		/// list, then points leads[i] at it. With EcgDataRangeMax 500 and missingCount 10 that is
		/// 50 values per lead. Both arrays need twelve non-null lists.
		/// </summary>
		private void FillMissingPackageEx(int missingCount, List<double>[] prevLeads, List<double>[] leads)
		{
			for (int i = 0; i < LEADS_COUNT; ++i)
			{
				for (int j = 0; j < EcgDataRangeMax / missingCount; ++j)
				{
					prevLeads[i].Add(leads[i].Count == 0 ? (Extensions.DoubleValues.EcgNotFilteredEmpty) : leads[i][0]);
				}

				leads[i] = prevLeads[i];
			}

			++mPackageMissingCalculated;
		}
		/// <summary>
		/// Reads one packet: byte 1 is taken as crc, byte 5 as the buffer number, and the eight
		/// samples occupy bytes 6 to 21 in the order II, III, V1 to V6. A packet shorter than 22
		/// bytes throws IndexOutOfRangeException, possibly after some channels have already been
		/// appended.
		/// </summary>
		private void ParseDataInternal(byte[] bytes)
		{
			PackageObj prevPackage = mLastPackage;
			mLastPackage = null;

			byte crc = bytes[USB_CRC8_INDEX];
			byte bufferNumber = (byte)(bytes[5] & 0xff);

			byte[] crcBuffer = new byte[bytes.Length - 1];
			int tmp = 0;
			for (int i = 0; i < bytes.Length; ++i)
			{
				if (i != USB_CRC8_INDEX)
				{
					crcBuffer[tmp] = (byte)(bytes[i] & 0xff);
					++tmp;
				}
			}

			byte outCrc = 0;
			foreach (byte b in crcBuffer)
				outCrc += b;

			EcgData = bytes;

			// Index points at the high byte of each pair, so the first sample comes from bytes 6
			// and 7, and each step moves two bytes on.
			int index = 7;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));

			// Low byte first: bytes 0x34, 0x12 give 0x1234 = 4660, and bytes 0x00, 0xFF give
			// 0xFF00, which the short cast turns into -256.
			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelII.Add(sample);
			index += 2;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelIII.Add (sample);
			index += 2;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelV1.Add (sample);
			index += 2;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelV2.Add (sample);
			index += 2;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelV3.Add (sample);
			index += 2;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelV4.Add (sample);
			index += 2;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelV5.Add (sample);
			index += 2;

			sample = (short)(bytes [index - 1] | (bytes [index] << 8));
			mChannelV6.Add (sample);
			index += 2;
		}

		/// <summary>
		/// Clears the output, coefficient and eight channel lists and the filler count, so the next
		/// capture starts empty; the sample field keeps its value.
		/// </summary>
		public override void Clear()
		{
			Leads.Clear();
			mChannelII.Clear();
			mChannelIII.Clear();
			mChannelV1.Clear();
			mChannelV2.Clear();
			mChannelV3.Clear();
			mChannelV4.Clear();
			mChannelV5.Clear();
			mChannelV6.Clear();
			mPackageMissingCalculated = 0;

			mLeadsCoefII.Clear();
			mLeadsCoefIII.Clear();
			mLeadsCoefV1.Clear();
			mLeadsCoefV2.Clear();
			mLeadsCoefV3.Clear();
			mLeadsCoefV4.Clear();
			mLeadsCoefV5.Clear();
			mLeadsCoefV6.Clear();
		}

		/// <summary>
		/// Pairs a buffer number with a set of lead lists; both are fixed by the constructor and
		/// cannot be set from outside.
		/// </summary>
		private class PackageObj
		{
			public byte BufferNumber
			{
				get;
				private set;
			}

			public List<double>[] Leads
			{
				get;
				private set;
			}

			public PackageObj(byte bufferNumber, List<double>[] leads)
			{
				BufferNumber = bufferNumber;
				Leads = leads;
			}
		}
	}
}
