/*
 * Static holder that shares lists of measurement categories, measurement types and ranges across
 * the whole process through get-only properties.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    using System;
    using System.Collections.Generic;

    public static class SharedData
    {
        #region Fields

        /// <summary>
        /// The getters hand out the list objects themselves, so a caller that adds or removes items
        /// changes the one shared list.
        /// </summary>
        private static List<MeasurementCategory> _measurementCategories;
        private static List<MeasurementType> _measurementTypes;
        private static List<Range> _ranges;
        
        #endregion

        #region Properties

        public static List<MeasurementCategory> MeasurementCategories { get => _measurementCategories; }

        public static List<MeasurementType> MeasurementTypes { get => _measurementTypes; }

        public static List<Range> Ranges { get => _ranges; }

        #endregion
    }
}
