/*
 * Unpacks twelve-channel packets that hold 250 rounds of twelve packed values, read from byte 2
 * onward. ParseData converts each value to a calibrated double and adds it to static per-channel
 * sums shared by every instance. CalculateLeadsRealTime then appends each channel's average minus
 * each sample to the caller's leads and resets the sums. ParseRealTimeData decodes the same layout
 * with a different fixed scale and appends straight to the caller's leads, with no averaging.
 */
using System;
using System.Collections.Generic;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Services;

namespace LiveCaptureCommons.Helpers.Ecg
{
    public class EcgSRMProtocolHelper
    {
        private List<List<double>> mChannels;
        /// <summary>
        /// Static, so the sums and counts are shared by all instances; they are reset at the end of
        /// CalculateLeadsRealTime, or when a parse fails.
        /// </summary>
        private static double[] mLeadsAverages = new double[NumberOfLeads];
        private static int[] mLeadsAveragesItemCount = new int[NumberOfLeads];
        public const int SamplesPerSeconds = 500;
        public const int NumberOfLeads = 12;

        private const float CALIBRATION_FACTOR = 1.46F;
        private const float RESOLUTION_MVOLT = 0.0025F;
        private const float CALIBRATED_RESOLUTION_MVOLT = 0.00365F; // (CALIBRATION_FACTOR * RESOLUTION_MVOLT)

        public void ParseData(List<byte[]> rawBytes, ref List<double>[] leads)
        {
            mChannels = new List<List<double>>();
            for (int i = 0; i < NumberOfLeads; ++i)
                mChannels.Add(new List<double>());

            try
            {
                // Each packet yields 3000 values and advances two bytes per value from position 3,
                // so it must be at least 6003 bytes long.
                foreach (byte[] data in rawBytes)
                { 

                    int position = 2;

                    byte temp;
                    byte[] intbytes = new byte[2];
                    temp = data[position];
                    position++;

                    for (int index = 0; index < 250; ++index)
                    {
                        for (int chanIndex = 0; chanIndex < NumberOfLeads; ++chanIndex)
                        {
                            byte right = (byte) (((temp >> 4) & 0x0F) << 4); // 1st num
                            byte left = (byte) (((data[position++] << 4) & 0x0f0) |
                                                (((byte) (data[position] >> 4)) & 0x0f)); // 2nd num in binary
                            // Only the high byte is written and the low byte stays 0, so on a
                            // little-endian machine value is a multiple of 256 between -32768 and
                            // 32512.
                            intbytes[1] = (byte) (left | right);

                            Int16 value = BitConverter.ToInt16(intbytes, 0);

                            // For example, a value of 256 gives 256 * 0.00365 - 65.16 = -64.2256.
                            double millivolts = value * CALIBRATED_RESOLUTION_MVOLT - 65.16;

                            mLeadsAverages[chanIndex] += millivolts;
                            ++mLeadsAveragesItemCount[chanIndex];

                            mChannels[chanIndex].Add(millivolts);

                            temp = (byte) (data[position++] << 4);
                        }
                    }
                }
                CalculateLeadsRealTime(ref leads);

            }
            catch (Exception e)
            {
                // A failure skips CalculateLeadsRealTime, so the sums gathered so far are cleared
                // here and don't carry over into the next call.
                Sidekick.Instance.WriteError(e);
                Array.Clear(mLeadsAverages, 0, NumberOfLeads);
                Array.Clear(mLeadsAveragesItemCount, 0, NumberOfLeads);
            }
        }


        /// <summary>
        /// Each output value is the channel's average minus the sample, so a channel whose samples
        /// are 1, 2 and 3 yields 1, 0 and -1; leads must hold twelve non-null lists.
        /// </summary>
        private void CalculateLeadsRealTime(ref List<double>[] leads)
        {
            int index, indexTwo;
            double tempAverageValue;

            for (index = 0; index < NumberOfLeads; ++index)
            {
                for (indexTwo = 0; indexTwo < mChannels[index].Count; ++indexTwo)
                {
                    tempAverageValue = mLeadsAverages[index] / mLeadsAveragesItemCount[index];
                    leads[index].Add(tempAverageValue - mChannels[index][indexTwo]);
                }
            }

            // Clears the sums, counts and channel lists so that the next ParseData averages only
            // its own packets.
            for (int i = 0; i < mLeadsAverages.Length; i++)
            {
                mLeadsAverages[i] = 0;
                mLeadsAveragesItemCount[i] = 0;
                mChannels[i].Clear();
            }                
        }

        /// <summary>
        /// Not wrapped in a try block, so a short packet throws to the caller; nothing is averaged
        /// or kept between calls.
        /// </summary>
        public void ParseRealTimeData(List<byte[]> data, List<double>[] leads)
        {
            mChannels = new List<List<double>>();
            foreach (byte[] packet in data)
            {
                int position = 2;
                byte temp;
                temp = packet[position];
                ++position;
                byte[] intbytes = new byte[2];

                for (int index = 0; index < 250; ++index)
                {
                    for (int chanIndex = 0; chanIndex < NumberOfLeads; ++chanIndex)
                    {
                        ushort right = (ushort)(((temp >> 4) & 0x0f) << 4);
                        ushort left = (ushort)(((packet[position++] << 4) & 0x0f0) |
                                               (((byte) (packet[position] >> 4)) & 0x0f));

                        intbytes[1] = (byte)(left | right);

                        short value = BitConverter.ToInt16(intbytes, 0);

                        const double average = 527;
                        const double mDblV = 0.0075;

                        // For example, a value of 256 gives (256 - 527) * 0.75 / 1054, about
                        // -0.1928.
                        double newVal = ((value - average) * (mDblV * 100) / (average * 2));

                        leads[chanIndex].Add(newVal);

                        temp = (byte)((packet[position++] << 4));
                    }
                }
            }
        }
    }
}
