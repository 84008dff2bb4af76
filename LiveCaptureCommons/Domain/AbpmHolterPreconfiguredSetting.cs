/*
 * Holds recorder presets for an ambulatory blood-pressure device: pressure limits and three timed
 * periods. It does not derive from DomainBase, so it has no id and raises no change events. Every
 * property has only a setter, so values can be read back only from inside this class.
 */
namespace LiveCaptureCommons.Domain
{
    public class AbpmHolterPreconfiguredSetting
    {
        /// <summary>
        /// Pressure limits come in max and min pairs for systolic and diastolic, besides the
        /// initial and maximum inflated pressure.
        /// </summary>
        private int initialPressure;
        private int maxInflatedPressure;
        private int maxSystolicPressure;
        private int minSystolicPressure;
        private int maxDiastolicPressure;
        private int minDiastolicPressure;
        /// <summary>
        /// Day, night and special periods each have a double start and end and an int interval.
        /// </summary>
        private double dayStart;
        private double dayEnd;
        private int dayInterval;
        private double nightStart;
        private double nightEnd;
        private int nightInterval;
        private double specialtStart;
        private double specialEnd;
        private int specialInterval;

        public int InitialPressure { set => initialPressure = value; }
        public int MaxInflatedPressure { set => maxInflatedPressure = value; }
        public int MaxSystolicPressure { set => maxSystolicPressure = value; }
        public int MinSystolicPressure { set => minSystolicPressure = value; }
        public int MaxDiastolicPressure { set => maxDiastolicPressure = value; }
        public int MinDiastolicPressure { set => minDiastolicPressure = value; }
        public double DayStart { set => dayStart = value; }
        public double DayEnd { set => dayEnd = value; }
        public int DayInterval { set => dayInterval = value; }
        public double NightStart { set => nightStart = value; }
        public double NightEnd { set => nightEnd = value; }
        public int NightInterval { set => nightInterval = value; }
        public double SpecialtStart { set => specialtStart = value; }
        public double SpecialEnd { set => specialEnd = value; }
        public int SpecialInterval { set => specialInterval = value; }
    }
}
