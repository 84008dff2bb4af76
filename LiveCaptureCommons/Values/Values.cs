/*
 * Calibration constants of the ABX 12-lead and 6-lead recorders and of the twelve-lead chart
 * scale, used by EcgAbx12Helper and EcgAbx6Helper.
 */
namespace LiveCaptureCommons.Values
{
    public static class EcgAbx12Values
    {
        /// <summary>
        /// Microvolts per ADC step of the chest channels; limbs use (CBRMV_C - 19) * 2.
        /// </summary>
        public const double CBRMV_C = 19.5;

        public const double CBRK_II_0 = 1.0, CBRK_II_1 = 1.0, CBRK_II_2 = 1.0;
        public const double CBRK_III_0 = 1.0, CBRK_III_1 = 1.0, CBRK_III_2 = 1.0;
        public const double CBRK_V1_0 = 1.0, CBRK_V1_1 = 1.0, CBRK_V1_2 = 1.0;
        public const double CBRK_V2_0 = 1.0, CBRK_V2_1 = 1.0, CBRK_V2_2 = 1.0;
        public const double CBRK_V3_0 = 1.0, CBRK_V3_1 = 1.0, CBRK_V3_2 = 1.0;
        public const double CBRK_V4_0 = 1.0, CBRK_V4_1 = 1.0, CBRK_V4_2 = 1.0;
        public const double CBRK_V5_0 = 1.0, CBRK_V5_1 = 1.0, CBRK_V5_2 = 1.0;
        public const double CBRK_V6_0 = 1.0, CBRK_V6_1 = 1.0, CBRK_V6_2 = 1.0;
    }

    public static class EcgAbx6Values
    {
        public const double CBR_B_SQUARE_LEFT = 0.0;
        public const double CBR_B_SQUARE_RIGHT = 0.0;
        public const double CBR_K_SQUARE_LEFT = 1.0;
        public const double CBR_K_SQUARE_RIGHT = 1.0;
    }

    public static class Chart12Values
    {
        public const double TWELVES_BASELINE = 0.0;
        public const double TWELVES_K_SQUARE = 1.0;
        public const double TWELVES_RANGE_MIN = 0.0;
        public const double TWELVES_RANGE_MAX = 1.0;
    }
}
