/*
 * Holds one recorded measurement as exchanged in JSON: when it was taken, its category, the list
 * of typed values, the patient, doctors' reports, the group and an ECG attachment. Once the values
 * are filled in, Calculate picks a derivation by category id and appends one extra mandatory value
 * computed from the others. That value is a weighted blood-pressure average, a weight-to-height
 * ratio, or a gender-specific formula built from weight, height and age. The derivations read and
 * extend the same list the JSON setter fills, so it must be non-null before they run, and each
 * call appends another entry rather than replacing one. When no patient is set, the signed-in user
 * from UserService is used instead, both for the self-made check and for the gender formula.
 */
using System;
using System.Collections.Generic;
using LiveCaptureCommons.Helpers;
using LiveCaptureCommons.Network;
using LiveCaptureCommons.ViewServices;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class Measurement : DomainBase
    {
        private DateTime date;
        private MeasurementCategory measurementCategory;
        private List<MeasurementValue> measurementValues;
        private User patient;
        private List<MedicalReport> medicalReports;
        private UserGroup userGroup;
        private bool isOffline;
        private RestMultipart ecgData;

        /// <summary>
        /// Read and written through UtcDateTimeConverter instead of Newtonsoft's default date
        /// handling.
        /// </summary>
        [JsonProperty("date")]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime Date
        {
            get => date;
            set => date = value;
        }

        [JsonProperty("measurementCategory")]
        public MeasurementCategory MeasurementCategory
        {
            get => measurementCategory;
            set => measurementCategory = value;
        }

        [JsonProperty("measurementValues")]
        public List<MeasurementValue> MeasurementValues
        {
            get => measurementValues;
            set => measurementValues = value;
        }

        [JsonProperty("patient")]
        public User Patient
        {
            get => patient;
            set => patient = value;
        }

        [JsonProperty("medicalReports")]
        public List<MedicalReport> MedicalReports
        {
            get => medicalReports;
            set => medicalReports = value;
        }

        [JsonProperty("userGroup")]
        public UserGroup UserGroup
        {
            get => userGroup;
            set => userGroup = value;
        }

        public bool IsOffline
        {
            get => isOffline;
            set => isOffline = value;
        }

        /// <summary>
        /// True when at least one report is present; Count is read directly, so MedicalReports must
        /// be non-null when this is read.
        /// </summary>
        public bool HasMedicalReports => MedicalReports.Count > 0;

        [JsonIgnore]
        public bool IsSelfMade => Patient == null || Patient.Id == UserService.User?.Id;

        public RestMultipart EcgData
        {
            get => ecgData;
            set => ecgData = value;
        }

        /// <summary>
        /// Sorts in place, alphabetically by each value's type TranslatedName using
        /// culture-sensitive string.CompareTo; every value needs a type with a non-null name.
        /// </summary>
        public void SortValuesByMeasurementType()
        {
            MeasurementValues.Sort((value, measurementValue) => value.MeasurementType.TranslatedName.CompareTo(measurementValue.MeasurementType.TranslatedName));
        }

        /// <summary>
        /// Dispatches on the category id, and any other category leaves the values untouched. The
        /// type for the new value is found by id and may be null when nothing matches, in which
        /// case the value is appended with a null type. Both the weight-to-height and the
        /// gender-formula branches use the type with id D_ID.
        /// </summary>
        public void Calculate(List<MeasurementType> measurementTypes)
        {
            if (MeasurementCategory.Id == MeasurementCategoryService.DIASTOLE_SYSTOLE_CATEGORY_ID)
            {
                CalculateDiaSysAverage(measurementTypes.Find(type => type.Id == MeasurementTypeService.A_ID));
            } else if (MeasurementCategory.Id == MeasurementCategoryService.BMI_CATEGORY_ID)
            {
                CalculateBMI(measurementTypes.Find(type => type.Id == MeasurementTypeService.D_ID));
            } else if (MeasurementCategory.Id == MeasurementCategoryService.BRM_CATEGORY_ID)
            {
                CalculateBRM(measurementTypes.Find(type => type.Id == MeasurementTypeService.D_ID));
            }
        }

        protected void CalculateDiaSysAverage(MeasurementType measurementType)
        {
            // A missing or null systolic or diastolic entry counts as 0; if several entries share
            // a code, the last one in the list wins.
            decimal sysBloedDruk = 0, diaBloedDruk = 0;
            measurementValues.ForEach(measurementValue =>
            {
                if (measurementValue.MeasurementType.Code.Equals(MeasurementTypeService.SYSTOLE_CODE)) sysBloedDruk = measurementValue.Value != null ? (decimal)measurementValue.Value : 0;
                if (measurementValue.MeasurementType.Code.Equals(MeasurementTypeService.DIASTOLE_CODE)) diaBloedDruk = measurementValue.Value != null ? (decimal)measurementValue.Value : 0;
            });

            // Diastole is weighted twice: diastole 80 and systole 120 give (160 + 120) / 3 =
            // 93.33...
            MeasurementValue averageMeasurement = new MeasurementValue
            {
                Value = (2 * diaBloedDruk + sysBloedDruk) / 3,
                MeasurementType = measurementType,
                IsMandatory = true
            };
            measurementValues.Add(averageMeasurement);
        }

        protected void CalculateBMI(MeasurementType measurementType)
        {
            // A missing or null weight or height entry counts as 0, and the last entry with a
            // given code wins.
            decimal weightKilogram = 0, heightCm = 0;
            measurementValues.ForEach(measurementValue =>
            {
                if (measurementValue.MeasurementType.Code.Equals(MeasurementTypeService.WEIGHT_CODE)) weightKilogram = measurementValue.Value != null ? (decimal)measurementValue.Value : 0;
                if (measurementValue.MeasurementType.Code.Equals(MeasurementTypeService.HEIGHT_CODE)) heightCm = measurementValue.Value != null ? (decimal)measurementValue.Value : 0;
            });

            // Height in centimetres is squared and divided by 10000: 70 kg and 175 cm give 70 /
            // 3.0625 ≈ 22.86. A height of 0 makes the decimal division throw
            // DivideByZeroException.
            MeasurementValue averageMeasurement = new MeasurementValue
            {
                Value = weightKilogram / (heightCm * heightCm / 10000),
                MeasurementType = measurementType,
                IsMandatory = true
            };
            measurementValues.Add(averageMeasurement);
        }

        protected void CalculateBRM(MeasurementType measurementType)
        {
            decimal weightKilogram = 0, depthCm = 0, ageYear = 0, heightCm = 0;
            // Age and gender come from the patient, or from the signed-in user when no patient is
            // attached.
            User user = Patient ?? UserService.User;
            measurementValues.ForEach(measurementValue =>
            {
                if (measurementValue.MeasurementType.Code.Equals(MeasurementTypeService.WEIGHT_CODE)) weightKilogram = measurementValue.Value != null ? (decimal)measurementValue.Value : 0;
                // The entry with the height code supplies depthCm.
                if (measurementValue.MeasurementType.Code.Equals(MeasurementTypeService.HEIGHT_CODE)) depthCm = measurementValue.Value != null ? (decimal)measurementValue.Value : 0;
                if (user != null)
                {
                    // Whole years are the days since BirthDate divided by 365 and floored, so 3650
                    // days give 10; every loop pass recomputes the same figure.
                    ageYear = (decimal)Math.Floor((DateTime.Now - user.BirthDate).TotalDays / 365);
                    // The user's stored Height, taken when a height entry has a value, whatever
                    // entries follow it.
                    if (measurementValue.MeasurementType.Code.Equals(MeasurementTypeService.HEIGHT_CODE) && measurementValue.Value != null) heightCm = (decimal)user.Height;
                }
            });
            // With neither a patient nor a signed-in user, nothing is appended.
            if (user == null) return;
            decimal value = 0;
            // A gender matching neither constant leaves value at 0, and that 0 is still appended.
            switch (user.Gender)
            {
                case UserService.MALE_ID:
                    // The decimal inputs pass through double for Math.Pow, and the result is cast
                    // back to decimal; a zero factor zeroes the product, leaving only the added
                    // constant.
                    value = (decimal)(0.07241 * Math.Pow((double)weightKilogram, 0.425) * Math.Pow((double)depthCm, 0.725) * Math.Pow((double)ageYear, 0.25) * Math.Pow((double)heightCm, 0.725) + 8.316);
                    break;
                case UserService.FEMALE_ID:
                    value = (decimal)(0.04480 * Math.Pow((double)weightKilogram, 0.425) * Math.Pow((double)depthCm, 0.725) * Math.Pow((double)ageYear, 0.25) * Math.Pow((double)heightCm, 0.725) + 8.316);
                    break;
            }

            MeasurementValue averageMeasurement = new MeasurementValue
            {
                Value = value,
                MeasurementType = measurementType,
                IsMandatory = true
            };
            measurementValues.Add(averageMeasurement);
        }
    }
}
