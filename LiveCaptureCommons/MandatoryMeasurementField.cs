/*
 * Holds one required-measurement rule: a measurement category code, a logical operator and a set
 * of measurement type IDs, set either through the constructor or through the setters.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LiveCaptureCommons
{
    public class MeasurementCategoryUnit
    {
        public string MeasurementCategoryUnitCode { get; set; }
    }

    public class MandatoryMeasurementField
    {
        private String measurementCategoryCode;

        private LogicalOperators logicalOperator;

        private String[] measurementTypeIDs;

        public string MeasurementCategoryCode
        {
            get => measurementCategoryCode;
            set 
            {
                this.measurementCategoryCode = value;
            }
        }

        public LogicalOperators LogicalOperator
        {
            set
            {
                this.logicalOperator = value;
            }
        }

        public string[] MeasurementTypeIDs
        {
            set
            {
                this.measurementTypeIDs = value;
            }
        }

        /// <summary>
        /// The category's limits and unit, shown by the trend chart's limit band.
        /// </summary>
        public string UpperLimit { get; set; }

        public string LowerLimit { get; set; }

        public MeasurementCategoryUnit MeasurementCategoryUnit { get; set; }

        /// <summary>
        /// Empty constructor so the rule can be created first and filled in later through the
        /// setters.
        /// </summary>
        public MandatoryMeasurementField() { }

        public MandatoryMeasurementField(String measurementCategoryCode, LogicalOperators logicalOperator, String[] measurementTypeIDs)
        {
            this.measurementCategoryCode = measurementCategoryCode;
            this.logicalOperator = logicalOperator;
            // Stores the caller's array reference itself, so later changes to that array are seen
            // by this rule.
            this.measurementTypeIDs = measurementTypeIDs;
        }
    }
}
