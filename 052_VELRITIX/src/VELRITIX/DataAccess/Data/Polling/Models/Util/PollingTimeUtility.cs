/*
 * Computes polling schedule times and offsets relative to the current UTC time. One method spaces
 * buckets exponentially in milliseconds. Another picks a minute interval from a device-count
 * table, capped at one day, then adds the category and sub-bucket offsets that GetCategoryOffset
 * and GetSubBucketOffset can supply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.Polling.Models.Util
{
    public class PollingTimeUtility
    {
        /// <summary>
        /// Calculates the bucket schedule time using a log scale
        /// </summary>
        public DateTime CalculateBucketScheduleTimeLogScale(
            int bucketIndex,
            long highPriorityBaseTime,
            long categoryOffset)
        {
            // The offset grows exponentially with the bucket index: with a base of 60000 ms,
            // bucket 0 lands 60000 ms after now and bucket 2 about 443343 ms after now.
            var timeWithBucketOffset = Math.Pow(Math.E, bucketIndex) * highPriorityBaseTime;
            var timeStamp = DateTime.UtcNow;

            timeStamp = timeStamp.AddMilliseconds(timeWithBucketOffset);

            return timeStamp.AddMilliseconds(categoryOffset);
        }

        /// <summary>
        /// Calculates the bucket schedule time up to 24 hours using a constant time increasing for devices count.
        /// </summary>
        public KeyValuePair<int, DateTime> CalculateBucketScheduleTimeConstant(
            int deviceCount,
            int categoryOffset,
            int subBucketOffset,
            int highPriorityBaseTime,
            PollingCategory category,
            int priorityIndex,
            int minInterval)
        {
            // The logger is resolved from the IoC container on every call.
            var logger = IoC.Instance().Get<ILogger<PollingTimeUtility>>();
            var pollingIntervals = category == PollingCategory.Long
                ? PollingConstants.DeviceCountIntervalLong
                : PollingConstants.DeviceCountIntervalShort;

            // Uses the first table entry, in enumeration order, whose key is at least deviceCount.
            // If no entry qualifies, the loop ends and the ArgumentException below is thrown.
            foreach (var device in pollingIntervals)
            {
                if (deviceCount > device.Key) continue;

                // Takes the largest of the base, the table value and the minimum, scales it by
                // priorityIndex and caps it at 1440 minutes; values of 30, 60 and 15 with index 2
                // give 120.
                var interval = Math.Min(
                    (new[] { highPriorityBaseTime, device.Value, minInterval }).Max()
                    * priorityIndex,
                    1440); //Day is max interval to poll

                logger.LogDebug(
                    $"CalculateBucketScheduleTimeConstant(): Interval for {category} for {priorityIndex} priority with {deviceCount} devices and user-set base of {highPriorityBaseTime} is {interval}");

                // Times here are in minutes, unlike the millisecond units of the log-scale method.
                var timeStamp = DateTime.UtcNow.AddMinutes(interval).AddMinutes(categoryOffset);

                return new KeyValuePair<int, DateTime>(interval, timeStamp.AddMinutes(subBucketOffset));
            }

            throw new ArgumentException(
                "Sub buckets were not calculated prior to time being calculated");
        }

        public int GetSubBucketOffset(int totalCount, int pollingInterval = 1440, int maxBucketSize = 2500)
        {
            // Integer division splits the interval across buckets: 6000 devices with the defaults
            // give 1440 / (2 + 1) = 480. Counts below maxBucketSize give 0.
            return totalCount >= maxBucketSize
                ? pollingInterval / ((totalCount / maxBucketSize) + 1)
                : 0;
        }

        public int GetCategoryOffset(IEnumerable<int> priorityIntervals)
        {
            // Divides the average by the count, so 60, 120 and 180 give 120 / 3 = 40. An empty
            // sequence makes Average throw InvalidOperationException.
            return Convert
                .ToInt32(priorityIntervals.Average() / priorityIntervals.Count());
        }
    }
}
