/*
 * Abstract base for the device helpers. It holds the packet size and sampling frequency (both
 * write-only), EcgDataRangeMax, the raw packet in EcgData and the Leads output. It declares the
 * parse, normalize, calculate, test, command and clear steps that each device implements. In the
 * shown helpers, EcgDataRangeMax / 5 sets how many samples one packet is expected to carry.
 */
using System.Collections.Generic;
using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons.Helpers.Ecg
{
    public abstract class EcgAbxBase
    {
        protected const long USB_ACCESS_KEY = 1304623634452003488;
        protected const byte USB_HID = 0x02;

        /// <summary>
        /// Per-lead calibration coefficients, emptied by each device's Clear.
        /// </summary>
        protected readonly List<double> mLeadsCoefII = new List<double>(), mLeadsCoefIII = new List<double>();
        protected readonly List<double> mLeadsCoefV1 = new List<double>(), mLeadsCoefV2 = new List<double>();
        protected readonly List<double> mLeadsCoefV3 = new List<double>(), mLeadsCoefV4 = new List<double>();
        protected readonly List<double> mLeadsCoefV5 = new List<double>(), mLeadsCoefV6 = new List<double>();

        private int mPackageSize;
        private ushort mSamplingFrequency;
        private ushort mEcgDataRangeMax;
        /// <summary>
        /// Starts empty, so a subclass's NormalizeData or Clear can call Leads.Clear() on a new
        /// helper.
        /// </summary>
        private List<List<double>> mLeads = new List<List<double>>();
        private byte[] mEcgData;

        public int MaxPacketSize
        {
            set => mPackageSize = value;
        }

        public ushort SamplingFrequency
        {
            set => mSamplingFrequency = value;
        }

        public ushort EcgDataRangeMax
        {
            get => mEcgDataRangeMax;
            set => mEcgDataRangeMax = value;
        }

        public List<List<double>> Leads
        {
            get => mLeads;
            set => mLeads = value;
        }

        public byte[] EcgData
        {
            get => mEcgData;
            set => mEcgData = value;
        }

        public abstract int GetLeadsCount();

        public abstract int GetNumberOfSamples();

        public abstract void TestData(int mReadTimeSecs);

        public abstract void ParseRealTimeData(byte[] bytes, ref List<double>[] leads);

        public abstract void ParseData();

        public abstract Domain.EcgData ParseData(List<byte> bytes);

        public abstract void NormalizeData();

        public abstract void CalculateData();

        public abstract byte[] CreateStartCommandPackage();

        public abstract byte[] CreateStopCommandPackage();

        public abstract void Clear();

        /// <summary>
        /// Writes USB_ACCESS_KEY into a command package at offset, low byte first.
        /// </summary>
        protected static void WriteAccessKey(byte[] package, int offset)
        {
            for (int i = 0; i < sizeof(long); ++i)
                package[offset + i] = (byte)(USB_ACCESS_KEY >> (8 * i));
        }
    }
}
