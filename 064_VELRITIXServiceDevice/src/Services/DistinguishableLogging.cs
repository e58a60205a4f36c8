/*
 * Watches application events and, when a finished temporary task included adding devices, fetches
 * that task's device ids from the task manager service and logs a distinguishable warning if the
 * device data access reports none of them connected. The registry client comes in through the
 * constructor, while the logger and device data access are resolved lazily from the IoC container
 * on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.Common.DistinguishableLogging;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Device.Services;

public class DistinguishableLogging : IDistinguishableLogging
{
    #region DI

    /// <summary>
    /// Lazy resolution defers the container lookup until the first logged event rather than at
    /// construction.
    /// </summary>
    private readonly Lazy<ILogger<DistinguishableLogging>> _logger = IoC.Instance().GetLazy<ILogger<DistinguishableLogging>>();
    private ILogger<DistinguishableLogging> Logger => _logger.Value;

    private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
    private IDeviceDataAccess DeviceDataAccess => _deviceDataAccess.Value;

    #endregion

    private readonly IRegistryClient _svcRegistry;

    #region Constructors

    public DistinguishableLogging(IRegistryClient svcRegistry)
    {
        _svcRegistry = svcRegistry;
    }
    #endregion

    public async void Log(ApplicationEvent applicationEvent)
    {
        // Every other event type returns here before any JSON parsing or network call.
        if (applicationEvent.EventType != ApplicationEventType.TempTaskFinishedEvent) return;
        try
        {
            // A null event payload or null deserialized model throws here and is handled by the
            // catch below.
            var deserializeObject = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(applicationEvent.EventArgs!.Value!);
            if (deserializeObject!.OperationTypes.Contains(OperationType.AddDevice))
            {
                var ids = await GetTaskDetails(deserializeObject.TaskId);
                if (DeviceDataAccess.IsAllDevicesNotConnected(ids))
                {
                    // Calling Count enumerates the ids again, so a deferred sequence would be
                    // evaluated a second time.
                    Logger.DistinguishableLogging($"A lot of devices ({ids.Count()}) are not connected", "Please check network settings");
                }
            }
        }
        catch (Exception e)
        {
            // Failures in parsing, the registry lookup, the HTTP request or the connection check
            // are logged here instead of reaching the caller.
            Logger.LogError("DistinguishableLogging exception {0}", e);
        }
    }

    private async Task<IEnumerable<string>> GetTaskDetails(int taskId)
    {
        // The task manager endpoint is looked up through the registry on every call, not cached.
        var service = await _svcRegistry.GetService(ServiceName.TaskManager);
        var result = await PostHelper.GetRequest<TaskDetailsResult>(TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/details", taskId.ToString()));
        return result.TaskDetails.deviceIds;
    }
}
