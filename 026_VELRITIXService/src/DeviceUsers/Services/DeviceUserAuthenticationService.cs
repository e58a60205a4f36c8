/*
 * Provides a device's authentication settings and the authentication-settings capabilities of its
 * model. Settings are read from network-group data access. Capabilities are derived from the SNMP
 * security model when the controller recognises the device's model name.
 */
using DeviceAuthentication;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling.Commands;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceUsers.Services
{
  public sealed class DeviceUserAuthenticationService : WorkerServiceExtension, IDeviceAuthenticationSettingsProvider
  {
    /// <summary>
    /// Both fields are resolved from the IoC container at construction.
    /// </summary>
    private readonly INetworkGroupDataAccess networkGroupDataAccess = IoC.Instance().Get<INetworkGroupDataAccess>();
    private readonly ILogger<DeviceUserAuthenticationService> loggerMprDeviceUserAuthenticationService = IoC.Instance().Get<ILogger<DeviceUserAuthenticationService>>();

    public DeviceAuthenticationSettings GetDeviceAuthenticationSettings(string deviceId)
    {
      return this.networkGroupDataAccess.SelectDeviceAuthenticationSettings(deviceId);
    }

    public DeviceAuthenticationSettingsCapabilities GetDeviceUserAuthenticationSettingsCapabilities(string deviceId)
    {
      DeviceAuthenticationSettingsCapabilities settingsCapabilities = null;
      // Adaptor parameters come from the inherited helper, and they supply the model names used
      // below.
      DeviceAdaptorParams addaptorsParams = this.GetAddaptorsParams(deviceId);
      // The base model name is preferred, and ModelName is used only when BaseModelName is null.
      string modelName = addaptorsParams.BaseModelName ?? addaptorsParams.ModelName;
      // An unsupported model leaves the result null, so callers must handle null capabilities.
      if (SnmpAuthenticationSettingsController.CheckSupportedModel(modelName))
        settingsCapabilities = DeviceAuthenticationSettingsCapabilitiesConverter.Convert(SnmpAuthenticationSettingsController.GetSecurityModel(modelName), modelName);
      return settingsCapabilities;
    }
  }
}
