/*
 * Caches of the lists the app loads after login: ranges, measurement categories and measurement
 * types, each filled from the backend by its Profile.LoadProfiles.
 */
using System.Collections.Generic;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Network;

namespace LiveCaptureCommons.CacheManager
{
    public class RangeCacheManager
    {
        public static class Profile
        {
            public static List<Range> Items { get; private set; } = new List<Range>();

            /// <summary>
            /// Blocks on .Result until the backend answers, then replaces the whole list; until the
            /// first load Items is an empty list.
            /// </summary>
            public static void LoadProfiles() => Items = RestServices.CommonListAsync<Range>("ranges").Result;
        }
    }

    public class MeasurementCategoryCacheManager
    {
        public static class Profile
        {
            public static List<MeasurementCategory> Items { get; private set; } = new List<MeasurementCategory>();

            /// <summary>
            /// Loads from the "measurementCategories" list, in the same way as the ranges.
            /// </summary>
            public static void LoadProfiles() => Items = RestServices.CommonListAsync<MeasurementCategory>("measurementCategories").Result;
        }
    }

    public class MeasurementTypeCacheManager
    {
        public static class Profile
        {
            public static List<MeasurementType> Items { get; private set; } = new List<MeasurementType>();

            /// <summary>
            /// Loads from the "measurementTypes" list, in the same way as the ranges.
            /// </summary>
            public static void LoadProfiles() => Items = RestServices.CommonListAsync<MeasurementType>("measurementTypes").Result;
        }
    }
}
