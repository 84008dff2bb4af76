/*
 * Keeps one process-wide set of user preferences. It covers chosen ECG, ABPM, blood-pressure,
 * weight-scale and pulse-oximeter device types, plus units for temperature, glucose/cholesterol
 * and weight. It also holds the language, ECG real-time and warning switches, an image string and
 * checkable measurement categories. The object is reached only through Instance, which builds it
 * on first access, and each preference is then stored through a write-only property.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LiveCaptureCommons.Domain
{
    public class UserPreferences
    {
        #region Instance

        /// <summary>
        /// Holds the single object once built; the private constructor leaves Instance as the only
        /// way to obtain one.
        /// </summary>
        private static UserPreferences _instance;

        public static UserPreferences Instance
        {
            get
            {
                // The first read creates the object; every later read returns that same object, so
                // all callers share one set of values.
                if (_instance == null)
                    _instance = new UserPreferences();

                return _instance;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Enum-typed fields start at their zero value until a setter runs; the string and list
        /// fields start as null.
        /// </summary>
        private EcgTypes _ecgTypes;
        private Enable _ecgShowRealTime;
        private AbpmTypes _abpmTypes;
        private Enable _ecgWarningEnable;
        private Languages _language;
        private TemperatureUnits _temperatureUnit;
        private GlucoseAndCholesterolUnits _glucoseAndCholesterolUnit;
        private WeightUnits _weightUnit;
        private string _imageAsString;
        private BloodPressureTypes _bloodPressureType;
        private WeightScaleTypes _weightScaleType;
        private PulseOximeterTypes _pulseOximeterType;

        /// <summary>
        /// The setter stores the caller's list reference, so later changes the caller makes to that
        /// list show up here too.
        /// </summary>
        private List<CheckableMeasurementCategory> _checkableMeasurementCategories;

        #endregion

        #region Properties

        /// <summary>
        /// Every property here is write-only: it stores into its private field, and no member of
        /// this class reads those fields back.
        /// </summary>
        public EcgTypes EcgTypes { set => _ecgTypes = value; }

        public Enable EcgShowRealTime { set => _ecgShowRealTime = value; }

        public AbpmTypes AbpmTypes { set => _abpmTypes = value; }

        public Enable EcgWarningEnable { set => _ecgWarningEnable = value; }

        public Languages Language { set => _language = value; }

        public TemperatureUnits TemperatureUnit { set => _temperatureUnit = value; }

        public GlucoseAndCholesterolUnits GlucoseAndCholesterolUnit { set => _glucoseAndCholesterolUnit = value; }

        public WeightUnits WeightUnit { set => _weightUnit = value; }

        public string ImageAsString { set => _imageAsString = value; }

        public BloodPressureTypes BloodPressureType { set => _bloodPressureType = value; }

        public WeightScaleTypes WeightScaleType { set => _weightScaleType = value; }

        public PulseOximeterTypes PulseOximeterType { set => _pulseOximeterType = value; }

        public List<CheckableMeasurementCategory> CheckableMeasurementCategories { set => _checkableMeasurementCategories = value; }

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that no code outside this class can create a second set of preferences.
        /// </summary>
        private UserPreferences()
        {
        }

        #endregion
    }
}
