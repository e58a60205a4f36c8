/*
 * Carries out device deletion and inclusion against the data-access layer in batches of ten ids.
 * The logger and both data-access objects are resolved from the IoC container lazily, on first use
 * of their properties. DeleteDevices reads certificate counters for each batch, deletes it, and on
 * success reports a DevicesDeleted event to the rule manager, while IncludeDevices only calls the
 * include method for each batch. Both stop after the first batch that returns false and return
 * that result.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceList.Services
{
    public class DeviceListWorkerService : IDeviceListWorkerService
    {
        /// <summary>
        /// Resolved on the first access to log, not when the service is constructed.
        /// </summary>
        private readonly System.Lazy<ILogger<DeviceListWorkerService>> _logger = IoC.Instance().GetLazy<ILogger<DeviceListWorkerService>>();

        public ILogger<DeviceListWorkerService> log
        {
            get
            {
                return _logger.Value;
            }
        }
        private System.Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private IDeviceDataAccess DeviceDataAccess
        {
            get
            {
                return _deviceDataAccess.Value;
            }
        }

        private readonly System.Lazy<IScepDataAccess> _scepDataAccess = IoC.Instance().GetLazy<IScepDataAccess>();
        private IScepDataAccess ScepDataAccess
        {
            get
            {
                return _scepDataAccess.Value;
            }
        }

        /// <summary>
        /// Keeps the ids that IsDeviceDeleted reports as not deleted, in input order and including
        /// duplicates; null or empty input yields an empty sequence.
        /// </summary>
        public IEnumerable<string> FilterValidDeviceIdsForDeletion(IEnumerable<string> deviceIds)
        {
            if (deviceIds == null || !deviceIds.Any())
                return Enumerable.Empty<string>();

            var validDeviceIdsForDeletion = new List<string>();
            foreach (string d in deviceIds)
                if (!DeviceDataAccess.IsDeviceDeleted(d))
                    validDeviceIdsForDeletion.Add(d);

            return validDeviceIdsForDeletion;
        }
        public bool DeleteDevices(IEnumerable<string> deviceIds)
        {
            var currentDeviceIds = deviceIds;
            var unenrolledCertificates = 0;
            var skip = 0;
            var deviceIdsBatchSize = 10;
            // Ceiling division: 25 ids give 25/10 = 2, and the remainder of 5 adds one, so there
            // are three batches of 10, 10 and 5. Zero ids give zero batches, and the method
            // returns true.
            var batchCount = (currentDeviceIds.Count()/deviceIdsBatchSize);
            var batchNumber = 1;
            var ret = true;
            if (currentDeviceIds.Count() % deviceIdsBatchSize != 0)
                batchCount++;
            // Stops after the first batch whose delete returns false; earlier batches are not
            // revisited, and their events have already been sent.
            while (batchCount > 0 && ret)
            {
                // Skip/Take is deferred, so each later use in this iteration re-enumerates the
                // slice from deviceIds.
                currentDeviceIds = deviceIds.Skip(skip).Take(deviceIdsBatchSize);
                // The certificate total is taken before this batch is deleted and is carried in
                // the event.
                unenrolledCertificates = ScepDataAccess.GetCertificateCounters(currentDeviceIds.ToArray()).Total;
                ret = DeviceDataAccess.DeleteDevicesById(currentDeviceIds);
                if (ret)
                {
                    log.LogDebug("DeleteDevices creating DevicesDeletedEventModel - Batch {0}", batchNumber);
                    var devicesDeletedMessage = new DevicesDeletedEventModel
                    {
                        DeviceIds = currentDeviceIds.ToList(),
                        EventType = ApplicationEventType.DevicesDeleted,
                        UnenrolledCertificates = unenrolledCertificates
                    };
                    HandleNotifyEventRequest(devicesDeletedMessage, ApplicationEventType.DevicesDeleted);
                }
                log.LogDebug("DeleteDevices delete device result - Batch {0}: {1}", batchNumber, ret);
                batchNumber++;
                skip += deviceIdsBatchSize;
                batchCount -= 1;
            }
            return ret;
        }
        /// <summary>
        /// Returns false for null or empty input; otherwise it uses the same ceiling batch count
        /// and stop-on-false loop as DeleteDevices, but sends no events.
        /// </summary>
        public bool IncludeDevices(IEnumerable<string> deviceIds)
        {
            if (deviceIds == null || !deviceIds.Any())
                return false;

            var currentDeviceIds = deviceIds;
            var skip = 0;
            var deviceIdsBatchSize = 10;
            var batchCount = (currentDeviceIds.Count() / deviceIdsBatchSize);
            var batchNumber = 1;
            var ret = true;
            if (currentDeviceIds.Count() % deviceIdsBatchSize != 0)
                batchCount++;
            while (batchCount > 0 && ret)
            {
                currentDeviceIds = deviceIds.Skip(skip).Take(deviceIdsBatchSize);
                ret = DeviceDataAccess.IncludeDevicesById(currentDeviceIds);
                log.LogDebug($"IncludeDevices(). Include device result - Batch {batchNumber}: {ret}");
                batchNumber++;
                skip += deviceIdsBatchSize;
                batchCount -= 1;
            }
            return ret;
        }

        /// <summary>
        /// Wraps the message as JSON in an ApplicationEvent and sends it through a rule manager
        /// client fetched from the IoC container on each call; the result is only logged, so it
        /// never changes the return value of DeleteDevices.
        /// </summary>
        private void HandleNotifyEventRequest<T>(T message, ApplicationEventType eventType) where T: ApplicationEventModel
        {
            var applicationEvent = new ApplicationEvent
            {
                EventType = eventType,
                EventArgs = new ApplicationEventArgs
                {
                    Value = JsonConvert.SerializeObject(message)
                }
            };
            var ruleNotifyResult = IoC.Instance().Get<IRuleManagerClient>().ReportEvent(applicationEvent);
            log.LogDebug($"HandleNotifyEventRequest(): {eventType}:  ruleNotifyResult: {ruleNotifyResult}");
        }
    }
}
