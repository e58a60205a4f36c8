/*
 * Declares the worker contract for reading a device's remote-service settings and applying new
 * ones, with each call addressed by a device id string.
 */
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Worker.RemoteServicesSettings.Helpers.Model;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.RemoteServicesSettings.Services.Abstract;

public interface IRemoteServicesSettingsWorkerService
{
   OperationStatusInfo GetSettings(string deviceId);

   RemoteServicesSettingResults SetSettings(string deviceId, DeviceRemoteServicesSettings remoteServicesSettings);
}
