/*
 * Stores the inflation limit and the systolic and diastolic bounds as private ints behind
 * write-only properties. Nothing checks units or ranges, so a minimum above its maximum is kept as
 * given.
 */
namespace LiveCaptureCommons.Helpers
{
    public class HolterPressureParam
    {
        /// <summary>
        /// Until a setter runs, every limit stays at the int default of 0.
        /// </summary>
        private int maxInflated;
        private int maxSystolic;
        private int minSystolic;
        private int maxDiastolic;
        private int minDiastolic;

        public int MaxInflated
        {
            set => maxInflated = value;
        }

        public int MaxSystolic
        {
            set => maxSystolic = value;
        }

        public int MinSystolic
        {
            set => minSystolic = value;
        }

        public int MaxDiastolic
        {
            set => maxDiastolic = value;
        }

        public int MinDiastolic
        {
            set => minDiastolic = value;
        }
    }
}
