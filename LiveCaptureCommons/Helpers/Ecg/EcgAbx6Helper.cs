/*
 * Turns 6-lead device packets into the shared twelve-lead Leads layout. ParseDataInternal checks
 * the packet type, reads three more header bytes, and then reads EcgDataRangeMax / 5 pairs of
 * values, alternating between two channel lists. NormalizeData rebuilds Leads with those two
 * channels as leads 1 and 2 and a placeholder in the other ten. CalculateData appends a calibrated
 * set of twelve lists, with values only when calibration data is present. ParseData and
 * ParseRealTimeData write errors through Sidekick instead of throwing them, and Clear empties the
 * channel lists.
 */
using System;
using System.Collections.Generic;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Exceptions;
using LiveCaptureCommons.Services;
using LiveCaptureCommons.Extensions;
using LiveCaptureCommons.Values;

namespace LiveCaptureCommons.Helpers.Ecg
{
    public partial class EcgAbx6Helper : EcgAbxBase
    {
        /// <summary>
        /// CalculateData multiplies lead 1 by SecondLeadCalibration and lead 2 by
        /// ThirdLeadCalibration.
        /// </summary>
        private class CalibrationData
        {
            private double mSecondLeadCalibration;
            private double mThirdLeadCalibration;
            private byte mSamplesForAveraging;

            public double SecondLeadCalibration
            {
                get => mSecondLeadCalibration;
                set => mSecondLeadCalibration = value;
            }

            public double ThirdLeadCalibration
            {
                get => mThirdLeadCalibration;
                set => mThirdLeadCalibration = value;
            }

            public byte SamplesForAveraging
            {
                set => mSamplesForAveraging = value;
            }
        }

        /// <summary>
        /// Filled in pairs by ParseDataInternal, one value to each list per loop pass, so the two
        /// lists stay the same length; Clear empties them.
        /// </summary>
        private readonly List<short> mChannel2, mChannel3;
        /// <summary>
        /// When this is null, CalculateData appends twelve empty lists.
        /// </summary>
        private CalibrationData mCalibrationData;

        /**
        * Start/stop command code, START
        */
        private const byte USB_START_STOP_COMMAND_CODE = 0x05;
        private const byte USB_START_COMMAND_REJECT = 0x00;
        private const int USB_START_COMMAND_LENGTH = 12;

        /**
         * Start/stop control value, STOP
         */
        private const byte USB_CONTROL_STOP = 0x00;

        /**
         * Start/stop control value, SCAN
         */
        private const byte USB_CONTROL_SCAN = 0x01;

        /**
         * Start/stop control value, frequency rejection
         */
        private const byte USB_CONTROL_REJECTION = 0x02;

        /**
         * Start/stop control value, averaging by median
         */
        private const byte USB_CONTROL_MEDIAN = 0x04;

        /**
         * Start/stop control value, averaging by average
         */
        private const byte USB_CONTROL_AVERAGE = 0x08;

        /**
         * Start/stop control value, rejection, 50Hz
         */
        private const byte USB_REJECTION_FREQUENCY_50HZ = 0x00;

        /**
         * Start/stop control value, rejection, 60Hz
         */
        private const byte USB_REJECTION_FREQUENCY_60HZ = 0x01;

        /** Package's type byte with calibration data */
        private const byte USB_PACKAGE_ID_CALIBRATION = 0x01;

        /** Package's type byte with ecg data */
        private const byte USB_PACKAGE_ID_ECG = 0x02;

        private const int LEADS_COUNT = 6;

        public EcgAbx6Helper() : base()
        {
            mChannel2 = new List<short>();
            mChannel3 = new List<short>();
        }

        /// <summary>
        /// Exceptions are written to Sidekick and not rethrown, so callers continue with whatever
        /// was appended before the failure.
        /// </summary>
        public override void ParseData()
        {

            try
            {
                ParseDataInternal(EcgData);
            }
            catch (Exception e)
            {
                Sidekick.Instance.WriteError(e);
            }
        }

        private void ParseDataInternal(byte[] bytes)
        {
            // An empty packet is not an error; nothing is appended.
            if (bytes.Length == 0)
                return;

            int index = 0;

            byte packageType = bytes.ReadByteAt(ref index);

            // The first byte must be USB_PACKAGE_ID_ECG (0x02); any other value, including the
            // calibration type, throws AbxException.
            if (packageType != USB_PACKAGE_ID_ECG)
                throw new AbxException("Package's identificator value error!");

            byte bufferNumber = bytes.ReadByteAt(ref index);

            byte status = bytes.ReadByteAt(ref index);

            byte flags = bytes.ReadByteAt(ref index);

            short sample;
            // With EcgDataRangeMax 500 the loop runs 100 times and reads 200 values, 100 per
            // channel.
            int divider = EcgDataRangeMax / 5;
            for (int j = 0; j < divider; ++j)
            {
                // The cast keeps only the low 16 bits, so a read of 70000 becomes 4464. Both
                // values of a pair are read before either is kept, so a packet cut inside a pair
                // leaves the lists the same length.
                sample = (short)bytes.ReadIntAt(ref index);
                short sample3 = (short)bytes.ReadIntAt(ref index);
                mChannel2.Add(sample);
                mChannel3.Add(sample3);
            }
        }

        /// <summary>
        /// Clears Leads and rebuilds twelve lists of mChannel2.Count entries each: lead 1 from
        /// channel 2, lead 2 from channel 3, and EcgNotFilteredEmpty in leads 3 to 12.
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

            for (int i = 0; i < mChannel2.Count; ++i)
            {
                tmpLead1.Add(mChannel2[i]);
                tmpLead2.Add(mChannel3[i]);
                tmpLead3.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead4.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead5.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead6.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead7.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead8.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead9.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead10.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead11.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                tmpLead12.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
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
        /// Appends twelve lists after the current contents of Leads instead of replacing them.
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

            if (mCalibrationData != null)
            {
                double calibrations, norm = 1.0, SCORE = 0.0, tmp1, value;
                int criterium = 0;


                {

                    for (int i = 0; i < mChannel2.Count; ++i)
                    {
                        // Each channel sample goes through the same steps. The left and right
                        // square constants give tmp1, which the twelves baseline and slope turn
                        // into a calibration factor. The sample times that factor, less SCORE, is
                        // mapped onto the twelves range and scaled by norm. Any result beyond plus
                        // or minus 100 is replaced by criterium.
                        tmp1 = (mChannel2[i] - EcgAbx6Values.CBR_B_SQUARE_LEFT) / EcgAbx6Values.CBR_K_SQUARE_LEFT;
                        tmp1 -= EcgAbx6Values.CBR_B_SQUARE_RIGHT;
                        tmp1 /= EcgAbx6Values.CBR_K_SQUARE_RIGHT;

                        calibrations = (tmp1 - Values.Chart12Values.TWELVES_BASELINE) / Chart12Values.TWELVES_K_SQUARE;
                        value = mChannel2[i] * calibrations - SCORE;
                        value = (value / 100 - Values.Chart12Values.TWELVES_RANGE_MIN) / (Chart12Values.TWELVES_RANGE_MAX - Chart12Values.TWELVES_RANGE_MIN);
                        value *= norm;

                        value = value > 100 || value < -100 ? criterium : value;

                        if (value > 5.5f)
                        {
                            criterium = 0;
                        }

                        // Lead 1 is the channel-2 result times SecondLeadCalibration times 0.5;
                        // lead 2 below applies ThirdLeadCalibration to channel 3.
                        tmpLead1.Add(value * mCalibrationData.SecondLeadCalibration * 0.5);

                        tmp1 = (mChannel3[i] - EcgAbx6Values.CBR_B_SQUARE_LEFT) / EcgAbx6Values.CBR_K_SQUARE_LEFT;
                        tmp1 -= EcgAbx6Values.CBR_B_SQUARE_RIGHT;
                        tmp1 /= EcgAbx6Values.CBR_K_SQUARE_RIGHT;

                        calibrations = (tmp1 - Values.Chart12Values.TWELVES_BASELINE) / Chart12Values.TWELVES_K_SQUARE;
                        value = mChannel3[i] * calibrations - SCORE;
                        value = (value / 100 - Values.Chart12Values.TWELVES_RANGE_MIN) / (Chart12Values.TWELVES_RANGE_MAX - Chart12Values.TWELVES_RANGE_MIN);
                        value *= norm;

                        value = value > 100 || value < -100 ? criterium : value;

                        if (value > 5.5f)
                        {
                            criterium = 0;
                        }

                        tmpLead2.Add(value * mCalibrationData.ThirdLeadCalibration * 0.5);

                        // Leads 3 to 12 carry only the placeholder.
                        tmpLead3.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead4.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead5.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead6.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead7.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead8.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead9.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead10.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead11.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                        tmpLead12.Add(Extensions.DoubleValues.EcgNotFilteredEmpty);
                    }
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
        /// Runs the same three stages with no try block, so an AbxException for a wrong packet type
        /// reaches the caller; on success Leads then holds twenty-four lists.
        /// </summary>
        public override void TestData(int mReadTimeSecs)
        {
            ParseDataInternal(EcgData);
            NormalizeData();
            CalculateData();
        }

        /// <summary>
        /// Goes through ParseData, which logs and swallows parse errors, then normalizes and
        /// calculates; the caller's leads become the twelve normalized leads of the capture so far,
        /// as ParseData(List&lt;byte&gt;) gives them, and EcgData is emptied afterwards.
        /// </summary>
        public override void ParseRealTimeData(byte[] bytes, ref List<double>[] leads)
        {
            try
            {
                EcgData = bytes;
                ParseData();
                NormalizeData();
                CalculateData();
                leads = Leads.GetRange(0, 12).ToArray();
            }
            catch (Exception e)
            {
                Sidekick.Instance.WriteError(e);
            }

            EcgData = new byte[0];
        }

        /// <summary>
        /// Clears the output, coefficient and channel lists, so the next capture starts empty.
        /// </summary>
        public override void Clear()
        {
            Leads.Clear();
            mChannel2.Clear();
            mChannel3.Clear();

            mLeadsCoefII.Clear();
            mLeadsCoefIII.Clear();
            mLeadsCoefV1.Clear();
            mLeadsCoefV2.Clear();
            mLeadsCoefV3.Clear();
            mLeadsCoefV4.Clear();
            mLeadsCoefV5.Clear();
            mLeadsCoefV6.Clear();
        }
    }
}
