/*
 * EcgAbx12Helper's whole recordings: the packet and lead layout, the packet counters, the
 * start/stop command packages, and ParseData over a whole recording of 22-byte packets (HID, CRC-8
 * as the byte sum of the others, three header bytes, buffer number, then II, III, V1..V6 as
 * little-endian 16-bit values).
 */
using System;
using System.Collections.Generic;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Extensions;

namespace LiveCaptureCommons.Helpers.Ecg
{
	public partial class EcgAbx12Helper
	{
		/** Bytes in one device packet: six header bytes and eight 16-bit samples */
		public const int PACKAGE_LENGTH = 22;

		private static readonly string[] LEAD_NAMES = { "I", "II", "V1", "V2", "V3", "V4", "V5", "V6", "III", "aVR", "aVL", "aVF" };

		/// <summary>
		/// Seconds of recording so far, read by ParseRealTimeData.
		/// </summary>
		private int mReadTimeSecs;

		/// <summary>
		/// Packages the device has sent; also the length of the coefficient-set cycle (sets 0 to 2).
		/// </summary>
		public int Packages { get; set; } = 3;

		/// <summary>
		/// Packets parsed by ParseData(List&lt;byte&gt;).
		/// </summary>
		public int EcgDataPackages { get; private set; }

		/// <summary>
		/// Microvolts to millivolts.
		/// </summary>
		public double Normalization { get; set; } = 0.001;

		private double SampleII(int i) => mChannelII[i];
		private double SampleIII(int i) => mChannelIII[i];
		private double SampleV1(int i) => mChannelV1[i];
		private double SampleV2(int i) => mChannelV2[i];
		private double SampleV3(int i) => mChannelV3[i];
		private double SampleV4(int i) => mChannelV4[i];
		private double SampleV5(int i) => mChannelV5[i];
		private double SampleV6(int i) => mChannelV6[i];

		public override int GetLeadsCount() => LEADS_COUNT;

		public override int GetNumberOfSamples() => mChannelII.Count;

		/// <summary>
		/// Parses every whole packet of the recording, then normalizes and calibrates; the
		/// returned waves are the twelve calibrated leads. A packet that can't be read is logged
		/// and skipped.
		/// </summary>
		public override EcgData ParseData(List<byte> bytes)
		{
			Leads = new List<List<double>>();
			byte[] all = bytes.ToArray();
			for (int offset = 0; offset + PACKAGE_LENGTH <= all.Length; offset += PACKAGE_LENGTH)
			{
				byte[] package = new byte[PACKAGE_LENGTH];
				Array.Copy(all, offset, package, 0, PACKAGE_LENGTH);
				try
				{
					ParseDataInternal(package);
					++EcgDataPackages;
				}
				catch (Exception e)
				{
					e.Log(GetType());
				}
			}
			NormalizeData();
			CalculateData();
			return new EcgData
			{
				NumberOfSignals = LEADS_COUNT,
				RecordingDateTime = DateTime.Now,
				SamplesPerSecond = EcgDataRangeMax,
				NumberOfSamples = GetNumberOfSamples(),
				Waves = Leads.GetRange(LEADS_COUNT, LEADS_COUNT).ConvertAll(lead => lead.ToArray()).ToArray(),
				LeadNames = LEAD_NAMES
			};
		}

		/// <summary>
		/// HID, CRC-8, handler function, start (or test) code, frequency multiplier, averaging,
		/// rejection, crutches, then the access key low byte first.
		/// </summary>
		public override byte[] CreateStartCommandPackage() => CreateCommandPackage(TEST_SIGNAL ? USB_START_COMMAND_TEST_CODE : USB_START_COMMAND_CODE,
			USB_FREQ_MULTI, USB_AVERAGE, USB_START_COMMAND_REJECT, USB_CRUTCHES);

		public override byte[] CreateStopCommandPackage() => CreateCommandPackage(USB_STOP_COMMAND_CODE);

		private static byte[] CreateCommandPackage(params byte[] command)
		{
			byte[] package = new byte[3 + command.Length + sizeof(long)];
			package[USB_HID_INDEX] = USB_HID;
			package[2] = USB_HANDLER_FUNCTION_NUMBER;
			command.CopyTo(package, 3);
			WriteAccessKey(package, 3 + command.Length);
			byte crc = 0;
			for (int i = 0; i < package.Length; ++i)
				if (i != USB_CRC8_INDEX)
					crc += package[i];
			package[USB_CRC8_INDEX] = crc;
			return package;
		}
	}
}
