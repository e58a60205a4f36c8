using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Worker.Device.Services
{
    /// <summary>
    /// The requests the device controller queues for a device job and answers with the request
    /// (task) id at once; the job itself runs later in a device worker.
    /// </summary>
    public partial class DeviceWorkerService
    {
        /// <summary>
        /// Cache key of the device controller's "devices exist" answer.
        /// </summary>
        private const string DevicesExistsCacheKey = "DevicesExists";

        /// <summary>
        /// Refresh of the device's general information (the general device properties job). The
        /// cached "devices exist" answer is dropped, so the next question reads the database.
        /// </summary>
        public async Task<int?> RegisterRECRequest(string deviceId, IMemoryCache memoryCache)
        {
            memoryCache?.Remove(DevicesExistsCacheKey);
            return await SchedulePollingRequest(new[] { deviceId }, OperationType.GetFunctionalityPolling);
        }

        /// <summary>
        /// Status refresh of several devices under one request id: the forced alerts job, which
        /// stores each device's status and, unlike the other device jobs, runs for an offline
        /// device as well.
        /// </summary>
        public async Task<int?> RegisterCMRequest(string[] deviceIds)
        {
            return await SchedulePollingRequest(deviceIds, OperationType.AlertsPollingForced);
        }

        /// <summary>
        /// Change of the device's connection settings: a set-device-properties task that carries
        /// the new parameters, built by the device service (which encrypts the passwords).
        /// </summary>
        public async Task<int?> RegisterURCSRequest(string deviceId, DeviceConnectionParams connectionParams)
        {
            var request = new SetDevicePropertiesRequest
            {
                DeviceIds = new[] { deviceId },
                ConnectionParams = connectionParams == null
                    ? null
                    : JsonConvert.DeserializeObject<UpdateDeviceConnectionParams>(JsonConvert.SerializeObject(connectionParams))
            };

            return await IoC.Instance().Get<IDeviceService>().CreateSetDevicePropertiesTask(request.DeviceIds, null, request);
        }

        /// <summary>
        /// Reading of the device's connection (login) settings: the login controller information
        /// job, which stores the authentication mode the device uses.
        /// </summary>
        public async Task<int?> RegisterDCSRequest(string deviceId)
        {
            return await SchedulePollingRequest(new[] { deviceId }, OperationType.LoginControllerDeviceInfoPolling);
        }

        private static async Task<int?> SchedulePollingRequest(IEnumerable<string> deviceIds, OperationType operationType)
        {
            var request = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(deviceIds, null, new[] { operationType }, null, false);
            return await IoC.Instance().Get<IPollingManagerClient>().ScheduleTask(request);
        }
    }
}
