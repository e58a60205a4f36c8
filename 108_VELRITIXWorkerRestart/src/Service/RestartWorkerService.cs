using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using VELRITIX.Worker.Restart.Service.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.Restart.Service;

/// <summary>
/// Restart logic for one device. It resolves the adaptor parameters, picks a model-specific restart
/// controller, starts the restart and tells the caller how to check the result.
/// </summary>
public class RestartWorkerService : WorkerServiceExtension, IRestartWorkerService
{
    private static readonly Lazy<ILogger<RestartWorkerService>> Logger =
        IoC.Instance().GetLazy<ILogger<RestartWorkerService>>();

    private readonly IDeviceDataAccess _deviceDataAccess;

    public RestartWorkerService()
    {
        _deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
    }

    /// <summary>
    ///     Execute restart operation
    /// </summary>
    /// <param name="deviceId">Target device ID</param>
    /// <param name="restartType">Restart action type</param>
    /// <param name="snmpParams"></param>
    /// <param name="isCheckRequired">Flag telling whether the restart result has to be checked</param>
    /// <returns>True if the restart was started</returns>
    public bool PerformRestart(string deviceId, RestartType restartType, out SnmpParams snmpParams, out bool isCheckRequired)
    {
        Logger.Value.LogDebug($"{nameof(PerformRestart)}(): " +
                              $"Started. DeviceId [{LogProtector.Hash(deviceId)}]. Restart type [{restartType}]");

        // The check flag defaults to true and is cleared only on the early exits or for an SNMP
        // network restart.
        isCheckRequired = true;
        DeviceAdaptorParams deviceParameter = GetAddaptorsParams(deviceId);

        // With no adaptor parameters there is nothing to restart, so the method returns false with
        // no SNMP parameters and no check.
        if (deviceParameter == null)
        {
            Logger.Value.LogDebug(
                $"{nameof(PerformRestart)}(): Failed: deviceId [{LogProtector.Hash(deviceId)}]; device = null");
            isCheckRequired = false;
            snmpParams = null;
            return false;
        }

        AdaptorParams adaptorParams = new AdaptorParams(deviceParameter);
        // Keeps the last seven characters of the firmware version, or the whole value when it is
        // shorter or missing. For example, a 12-character value yields characters 5 to 11.
        var firmwareVersion = deviceParameter.SystemFirmwareVersion;
        adaptorParams.AdaptorSoapParams.VersionSystem =
            firmwareVersion != null && firmwareVersion.Length > 7
                ? firmwareVersion.Substring(firmwareVersion.Length - 7)
                : firmwareVersion;

        // The base model name takes priority, so a model that shares a base family uses that
        // family's feature list and controller.
        var modelName = deviceParameter.BaseModelName ?? deviceParameter.ModelName;
        adaptorParams.AdaptorSoapParams.SetFeatureList(modelName);

        // A null controller means the model has no restart support. The caller reports this as not
        // supported.
        var restartController = RestartDeviceController.GetRestartDeviceController(modelName, adaptorParams);
        if (restartController == null)
        {
            Logger.Value.LogDebug($"{nameof(PerformRestart)}(): Failed: deviceId [{LogProtector.Hash(deviceId)}]; controller = null");

            isCheckRequired = false;
            snmpParams = null;
            return false;
        }

        Logger.Value.LogDebug($"{nameof(PerformRestart)}(): " +
                              $"Restarting device (Restart type [{restartType}]): deviceId [{LogProtector.Hash(deviceId)}];" +
                              $" modelName: [{deviceParameter.ModelName}];" +
                              $" basedModelName: [{deviceParameter.BaseModelName}];" +
                              $" IPAddress: [{deviceParameter.IpAddress}]"
        );

        switch (restartType)
        {
            // Power cycle
            case RestartType.PowerCycle:
                restartController.RestartDevice();
                break;
            // Soft panel
            case RestartType.Network:
                // For SNMP, the validation of the power cycle is to be done with network
                // as SNMP takes many seconds to restart the device
                isCheckRequired = !(restartController is SnmpRestartDeviceController);
                restartController.RestartNetwork();
                break;
        }

        // Set only after the restart call has returned, so an exception thrown above leaves the
        // caller's default of null.
        snmpParams = adaptorParams.AdaptorSnmpParams;
        
        Logger.Value.LogDebug($"{nameof(PerformRestart)}(): " +
                              $"Finished: deviceId [{LogProtector.Hash(deviceId)}]. " +
                              $"Restart type [{restartType}]. isCheckRequired = [{isCheckRequired}]");       
        return true;
    }

    /// <summary>
    ///     Checks restart result.
    /// </summary>
    /// <param name="restartUtcTime">Restart initialization time</param>
    /// <param name="restartType">Restart type</param>
    public bool CheckRestartResult(DateTime restartUtcTime, RestartType restartType, SnmpParams snmpParams, string deviceId)
    {
        // Only the Network type is passed on as a flag. Every other type is checked as a power
        // cycle.
        return RestartDeviceController.CheckRestartResult(restartUtcTime, restartType == RestartType.Network, snmpParams, deviceId);
    }
}
