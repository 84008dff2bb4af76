/*
 * Keeps one translation service in a static slot shared by the whole process, and defines the sort
 * settings carried in REST responses. The chart touch handlers call Translator.Service for names
 * and categories, so a service must be assigned before they run; the setter replaces it for every
 * caller.
 */
using Newtonsoft.Json;

using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons
{
    public static class Translator
    {
        /// <summary>
        /// Null until Service is assigned.
        /// </summary>
        static ITranslateService translateService;

        public static ITranslateService Service
        {
            get
            {
                return translateService;
            }
            set
            {
                translateService = value;
            }
        }

    }

    /// <summary>
    /// Sort parameters for REST API queries.
    /// </summary>
    public class RestSort
    {
        /// <summary>
        /// Filled by Json.NET through the setters, whose JsonProperty names map the lower-camel
        /// JSON keys onto these fields.
        /// </summary>
        private string direction;
        private string property;
        private bool ignoreCase;
        private string nullHandling;
        private bool ascending;

        /// <summary>
        /// The sort direction.
        /// </summary>

        [JsonProperty("direction")]
        public string Direction
        {
            set { direction = value; }
        }

        /// <summary>
        /// The property being sorted by.
        /// </summary>

        [JsonProperty("property")]
        public string Property
        {
            set { property = value; }
        }

        /// <summary>
        /// Whether or not case is ignored.
        /// </summary>

        [JsonProperty("ignoreCase")]
        public bool IgnoreCase
        {
            set { ignoreCase = value; }
        }

        /// <summary>
        /// Handling of null.
        /// </summary>

        [JsonProperty("nullHandling")]
        public string NullHandling
        {
            set { nullHandling = value; }
        }

        /// <summary>
        /// Whether or not the sort is ascending.
        /// </summary>
        
        [JsonProperty("ascending")]
        public bool Ascending
        {
            set { ascending = value; }
        }
    }
}
