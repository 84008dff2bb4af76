namespace LiveCaptureCommons
{
    #region "Imports"

    using System;
    using LiveCaptureCommons.Domain;

    #endregion

    /// <summary>
    /// Convert helper.
    /// </summary>

    public static class ConvertHelper
    {
        #region "Variables"

        /// <summary>
        /// Scale factor for temperature.
        /// </summary>

        private static decimal TEMPERATURE_FACTOR = 0.55555555555555557m;

        /// <summary>
        /// Shift factor for temperature.
        /// </summary>

        private static decimal TEMPERATURE_CONSTANT = 32m;

        /// <summary>
        /// Scale factor for glucose.
        /// </summary>

        private static decimal GLUCOSE_FACTOR = 18m;

        /// <summary>
        /// Scale factor for cholestoral.
        /// </summary>

        private static decimal CHOLESTEROL_FACTOR = 38.671m;

        /// <summary>
        /// Scale factor for weight KG/LB.
        /// </summary>

        private static decimal WEIGHT_KG_LB_FACTOR = 2.2046m;

        /// <summary>
        /// Scale factor for weight KG/ST.
        /// </summary>

        private static decimal WEIGHT_KG_ST_FACTOR = 158.987m;

        /// <summary>
        /// Scale for blood pressure mmHg/kPa.
        /// </summary>

        private static decimal MMHG_KPA_FACTOR = 7.50061561302m;

        /// <summary>
        /// Scale factor for height meters/ft.
        /// </summary>

        private static decimal HEIGHT_METERS_INCHES_FACTOR = 3.28084m;
        #endregion
    }
}
