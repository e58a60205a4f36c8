/*
 * Gathers out-of-service errors into per-day, per-reason totals. AddDeviceErrorItem treats the
 * error's Detected time and the given end time as UTC. It cuts that span into local-day pieces and
 * merges each piece into a stored key with the same day and reason, or stores the piece as a new
 * key. Because key equality ignores the device, pieces from different devices merge when their day
 * and reason match. GetDeviceErrorDetails then gives one OutOfOperationDetails per stored key.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DataAccess.Data.Device.Helpers;

    using Utility.DomainModel.Reports;
    using Utility.DomainModel.Reports.OutOfOperation;

    internal class DeviceErrorDetailsCreator
    {
        /// <summary>
        /// Maps each key to itself, so TryGetValue returns the stored instance that later pieces
        /// are added to.
        /// </summary>
        private IDictionary<DeviceErrorDetailKey, DeviceErrorDetailKey>     shrinkDeviceErrors = new Dictionary<DeviceErrorDetailKey, DeviceErrorDetailKey>();

        public void AddDeviceErrorItem(ReportDeviceInfo deviceInfo, OutOfServiceErrorInfo errorInfo, DateTime endTime)
        {
            foreach (var deviceError in SplitErrorByDays(deviceInfo, errorInfo, endTime))
            {
                if (shrinkDeviceErrors.TryGetValue(deviceError, out var item))
                {
                    // The incoming piece is not kept. Its gap is added to the stored key and
                    // counts as active when the error has no Resolved value.
                    item.AddActiveTimeGap(deviceError.StartErrorUtc, deviceError.EndErrorUtc, !errorInfo.Resolved.HasValue);
                }
                else
                {
                    shrinkDeviceErrors.Add(deviceError, deviceError);
                }
            }
        }

        public IEnumerable<OutOfOperationDetails> GetDeviceErrorDetails()
        {
            // The Select is deferred, so GetDetails runs again each time the result is enumerated.
            return shrinkDeviceErrors.Keys.Select(sde => sde.GetDetails());
        }

        /// <summary>
        /// Example: an error from 22:00 on day 1 to 03:00 on day 3 gives three pieces:
        /// 22:00–23:59:59, 00:00–23:59:59 and 00:00–03:00. The do-while always gives at least one
        /// piece, even when the start is not before the end.
        /// </summary>
        private IEnumerable<DeviceErrorDetailKey> SplitErrorByDays(ReportDeviceInfo deviceInfo, OutOfServiceErrorInfo errorInfo, DateTime endTime)
        {
            List<DeviceErrorDetailKey> list = new List<DeviceErrorDetailKey>();

            DateTime startTime = DateTime.SpecifyKind(errorInfo.Detected, DateTimeKind.Utc).ToLocalTime();
            endTime            = DateTime.SpecifyKind(endTime, DateTimeKind.Utc).ToLocalTime();

            do
            {
                DateTime currentDayEnd;
                if (DateTimeHelper.IsSameDay(startTime, endTime))
                {
                    currentDayEnd = endTime;
                }
                else
                {
                    currentDayEnd = new DateTime(startTime.Year, startTime.Month, startTime.Day, 23, 59, 59);
                }

                list.Add(new DeviceErrorDetailKey(deviceInfo, errorInfo.Reason, startTime, currentDayEnd, !errorInfo.Resolved.HasValue));

                // Moves to midnight of the next local day. If the end is exactly that midnight,
                // the loop stops and no zero-length piece is added.
                startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day).AddDays(1);
            } while (startTime < endTime);

            return list;
        }
    }
}
