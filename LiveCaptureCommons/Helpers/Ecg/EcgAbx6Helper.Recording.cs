/*
 * EcgAbx6Helper's whole recordings: the packet length, the 12-byte start/stop command packages,
 * and ParseData over a whole recording of packets (type, buffer number, status, flags, then
 * EcgDataRangeMax / 5 pairs of little-endian 32-bit samples for channels 2 and 3).
 */
using System;
using System.Collections.Generic;
using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons.Helpers.Ecg
{
    public partial class EcgAbx6Helper
    {
        private static readonly string[] LEAD_NAMES = { "I", "II", "III", "aVR", "aVL", "aVF", "V1", "V2", "V3", "V4", "V5", "V6" };

        /// <summary>
        /// Bytes in one device packet.
        /// </summary>
        public int PackageLength => 4 + EcgDataRangeMax / 5 * 8;

        public override int GetLeadsCount() => LEADS_COUNT;

        public override int GetNumberOfSamples() => mChannel2.Count;

        /// <summary>
        /// Parses every whole packet of the recording and normalizes; the returned waves are the
        /// twelve normalized leads. A packet that can't be read is written to Sidekick and skipped.
        /// </summary>
        public override EcgData ParseData(List<byte> bytes)
        {
            Leads = new List<List<double>>();
            byte[] all = bytes.ToArray();
            for (int offset = 0; offset + PackageLength <= all.Length; offset += PackageLength)
            {
                EcgData = new byte[PackageLength];
                Array.Copy(all, offset, EcgData, 0, PackageLength);
                ParseData();
            }
            NormalizeData();
            return new EcgData
            {
                NumberOfSignals = LEADS_COUNT,
                RecordingDateTime = DateTime.Now,
                SamplesPerSecond = EcgDataRangeMax,
                NumberOfSamples = GetNumberOfSamples(),
                Waves = Leads.ConvertAll(lead => lead.ToArray()).ToArray(),
                LeadNames = LEAD_NAMES
            };
        }

        /// <summary>
        /// HID, start/stop code, control (scan with 50 Hz rejection and averaging), rejection
        /// frequency, then the access key low byte first: USB_START_COMMAND_LENGTH bytes.
        /// </summary>
        public override byte[] CreateStartCommandPackage() =>
            CreateCommandPackage((byte)(USB_CONTROL_SCAN | USB_CONTROL_REJECTION | USB_CONTROL_AVERAGE), USB_REJECTION_FREQUENCY_50HZ);

        public override byte[] CreateStopCommandPackage() => CreateCommandPackage(USB_CONTROL_STOP, USB_START_COMMAND_REJECT);

        private static byte[] CreateCommandPackage(byte control, byte rejection)
        {
            byte[] package = new byte[USB_START_COMMAND_LENGTH];
            package[0] = USB_HID;
            package[1] = USB_START_STOP_COMMAND_CODE;
            package[2] = control;
            package[3] = rejection;
            WriteAccessKey(package, 4);
            return package;
        }
    }
}
