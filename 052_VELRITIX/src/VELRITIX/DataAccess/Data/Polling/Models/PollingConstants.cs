/*
 * Gathers the numeric limits and lookup tables for polling scheduling: activity-rating bounds,
 * tables that map device counts to intervals, activity distributions and per-category weights.
 */
namespace VELRITIX.DataAccess.Data.Polling.Models
{
    using System.Collections.Generic;
    using VELRITIX.Utility.DomainModel.Polling.Enum;

    public class PollingConstants
    {
        public const int SimulataneousScheduledMax = 2500;
        /// <summary>
        /// Upper and lower bounds for an activity rating.
        /// </summary>
        public const int ActivityRatingMax = 100;
        public const int ActivityRatingMin = 0;
        public const int MaxTimeInterval = 1440;
        public const int CategoryOffsetDeviceThreshold = 1000;

        /// <summary>
        /// Key -1 maps to -1, and keys 0 to 2 map to values that rise to 100 at key 2. The two
        /// variants below keep key 2 at 100 and lower the values for keys 0 and 1.
        /// </summary>
        public static Dictionary<int, int> PollingActivityDistributionByValue = new Dictionary<int, int> {
            { -1,-1 },
            { 0, 10 },
            { 1, 38 },
            { 2, 100 },
        };

        /// <summary>
        /// Writing 00 gives plain decimal zero, because C# has no octal literals.
        /// </summary>
        public static Dictionary<int, int> PollingActivityDistributionByValueHighMajority = new Dictionary<int, int>
        {
            { -1,-1 },
            { 0, 00 },
            { 1, 00 },
            { 2, 100 },
        };

        public static Dictionary<int, int> PollingActivityDistributionByValueHighMediumMajority = new Dictionary<int, int>
        {
            { -1,-1 },
            { 0, 00 },
            { 1, 10 },
            { 2, 100 },
        };

        /// <summary>
        /// Keys are device counts, listed ascending up to 2500, which equals
        /// SimulataneousScheduledMax. Values grow with the count; for example, 1000 maps to 25 here
        /// but to 15 in the long table.
        /// </summary>
        public static Dictionary<int, int> DeviceCountIntervalShort = new Dictionary<int, int> {
            { 500, 15 },
            { 750, 20 },
            { 1000, 25 },
            { 1500, 30 },
            { 2000, 45 },
            { 2500, 60 },
        };

        public static Dictionary<int, int> DeviceCountIntervalLong = new Dictionary<int, int> {
            { 500, 1 },
            { 750, 5 },
            { 1000, 15 },
            { 1250, 30 },
            { 1500, 35 },
            { 1750, 40 },
            { 2000, 50 },
            { 2500, 60 },
        };

        /// <summary>
        /// This field and the ones below are static and not readonly, so an assignment anywhere
        /// changes them for the whole process.
        /// </summary>
        public static int Majority = 51;

        /// <summary>
        /// The six category weights sum to 85, and 04 is decimal 4. Indexing with a PollingCategory
        /// that has no entry throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<PollingCategory, int> CategoryWeight = new Dictionary<PollingCategory, int>
        {
            { PollingCategory.DeviceAlerts, 14 },
            { PollingCategory.Counters, 04 },
            { PollingCategory.SuppliesLevels, 45 },
            { PollingCategory.DeviceInformation, 4 },
            { PollingCategory.UsbDeviceInformation, 4 },
            { PollingCategory.AccountCounters, 14 },
        };

        public static int HistoricalEntryCount = 5;
        public static double OptimalLoadPercentage = 0.5;
    }
}
