/*
 * Bundles on/off switches for the device's day and night periods, plus one start option, as seven
 * bools behind write-only properties in namespace LiveCaptureCommons.Helpers. Every flag starts
 * false until it is set.
 */
namespace LiveCaptureCommons.Helpers
{
    public class HolterDeviceParam
    {
        /// <summary>
        /// Day and night each get the same three flags, alarm, keyboard and screen, and each pair
        /// is set separately.
        /// </summary>
        private bool dayAlarmDisabled;
        private bool dayKeyboardDisabled;
        private bool dayScreenDisabled;
        private bool nightAlarmDisabled;
        private bool nightKeyboardDisabled;
        private bool nightScreenDisabled;
        /// <summary>
        /// This is the only flag not split into day and night; it defaults to false like the rest.
        /// </summary>
        private bool startMeasureInFiveMinutes;

        public bool DayAlarmDisabled
        {
            set => dayAlarmDisabled = value;
        }

        public bool DayKeyboardDisabled
        {
            set => dayKeyboardDisabled = value;
        }

        public bool DayScreenDisabled
        {
            set => dayScreenDisabled = value;
        }

        public bool NightAlarmDisabled
        {
            set => nightAlarmDisabled = value;
        }

        public bool NightKeyboardDisabled
        {
            set => nightKeyboardDisabled = value;
        }

        public bool NightScreenDisabled
        {
            set => nightScreenDisabled = value;
        }

        public bool StartMeasureInFiveMinutes
        {
            set => startMeasureInFiveMinutes = value;
        }
    }
}
