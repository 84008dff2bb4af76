/*
 * Gathers the recorder's patient details and recording settings that IBeneWareAbpm decodes from a
 * system-info reply or takes when building the initialise command. These cover identity strings,
 * gender, weight, height, sample mode, interval and configuration bytes, day-time bounds, flags,
 * record count and an init time string. Every property is write-only and stores straight into its
 * private field.
 */
using System.Collections.Generic;

namespace LiveCaptureCommons.BeneWare
{
    public class BeneABPSystemInfo
    {
        private string patientName;
        private string patientID;
        private string bedID;
        private int gender;
        private int weight;
        private int height;
        private int sampleMode;
        private int sampleInterval;
        private IList<byte> sampleConfig;
        private int itemFlag;
        private int dayTimeStart;
        private int dayTimeEnd;
        private bool noResult;
        private bool silence;
        private int recordNum;
        private string initTime;

        public string PatientName { set => patientName = value; }
        public string PatientID { set => patientID = value; }
        public string BedID { set => bedID = value; }
        public int Gender { set => gender = value; }
        public int Weight { set => weight = value; }
        public int Height { set => height = value; }
        public int SampleMode { set => sampleMode = value; }
        public int SampleInterval { set => sampleInterval = value; }
        /// <summary>
        /// The list reference is stored as given, so changes the caller makes to that list
        /// afterwards show through here.
        /// </summary>
        public IList<byte> SampleConfig { set => sampleConfig = value; }
        public int ItemFlag { set => itemFlag = value; }
        public int DayTimeStart { set => dayTimeStart = value; }
        public int DayTimeEnd { set => dayTimeEnd = value; }
        public bool NoResult { set => noResult = value; }
        public bool Silence { set => silence = value; }
        public int RecordNum { set => recordNum = value; }
        public string InitTime { set => initTime = value; }
    }
}
