/*
 * Holds device warning flags for low battery, charging and air mode not enabled, all set-only.
 * WarningNumber can be read from outside but set only inside this class.
 */
namespace LiveCaptureCommons.Domain
{
    public class ECGWarning
    {
        private bool mLowBattery;
        private bool mInChargeBattery;
        private bool mAirModeNotEnable;
        private int mWarningNumber;

        public bool LowBattery { set => mLowBattery = value; }
        public bool InChargeBattery { set => mInChargeBattery = value; }
        public bool AirModeNotEnable { set => mAirModeNotEnable = value; }
        public int WarningNumber { get { return mWarningNumber; } private set { mWarningNumber = value; } }
    }
}
