using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Restart.Enums;

namespace VELRITIX.Worker.Restart.Service.Abstract;

/// <summary>
/// Restart operations used by the restart worker. PerformRestart returns true when a restart was
/// started and supplies the SNMP parameters and whether CheckRestartResult must then confirm
/// recovery from the recorded UTC start time.
/// </summary>
public interface IRestartWorkerService : IWorkerServiceExtension
{
    /// <summary>
    ///     Execute restart operation
    /// </summary>
    /// <param name="deviceId">Target device ID</param>
    /// <param name="restartType">Restart action type</param>
    /// <param name="snmpParams"></param>
    /// <param name="isCheckRequired">Flag telling whether the restart result has to be checked</param>
    /// <returns>True if the restart was started</returns>
    bool PerformRestart(string deviceId, RestartType restartType, out SnmpParams snmpParams, out bool isCheckRequired);

    /// <summary>
    ///     Checks restart result.
    /// </summary>
    /// <param name="restartUtcTime">Restart initialization time</param>
    /// <param name="restartType">Restart type</param>
    bool CheckRestartResult(DateTime restartUtcTime, RestartType restartType, SnmpParams snmpParams, string deviceId);
}
