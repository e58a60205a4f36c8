/*
 * Computes network-group capabilities for devices and reads their stored network groups and group
 * settings. Group lists and settings come straight from the network-group data access.
 * Capabilities start from the device model's capability description, which is found by the
 * device's model name. Device-reported fax and storage support then narrows them. For several
 * devices, each device is evaluated on its own and the results are merged, so a feature counts as
 * available if any device has it.
 */
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceUsers.Services
{
  /// <summary>
  /// Its three collaborators are resolved from the IoC container when an instance is constructed,
  /// so the container must be configured before the service is created.
  /// </summary>
  public sealed class DeviceNetworkGroupService : WorkerServiceExtension, IDeviceNetworkGroupService
  {
    private readonly IDeviceDataAccess deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();

    private readonly INetworkGroupDataAccess networkGroupDataAccess = IoC.Instance().Get<INetworkGroupDataAccess>();

    private readonly ILogger<DeviceNetworkGroupService> loggerMprDeviceNetworkGroupService = IoC.Instance().Get<ILogger<DeviceNetworkGroupService>>();

    public IEnumerable<NetworkGroup> GetNetworkGroups(string deviceId)
    {
      return this.networkGroupDataAccess.SelectNetworkGroups(deviceId);
    }

    public NetworkGroupSettings GetNetworkGroupsSettings(string deviceId)
    {
      return this.networkGroupDataAccess.SelectNetworkGroupSettings(deviceId);
    }

    /// <summary>
    /// Each device id costs its own data-access lookups, and then the results are merged. An empty
    /// sequence yields a freshly constructed capabilities object, not null, because the list passed
    /// to the merge always exists.
    /// </summary>
    public NetworkGroupCapabilities GetNetworkGroupCapabilities(IEnumerable<string> deviceIds)
    {
      List<NetworkGroupCapabilities> groupCapabilitiesList = new List<NetworkGroupCapabilities>();
      foreach (string deviceId in deviceIds)
      {
        NetworkGroupCapabilities capabilities = this.GetNetworkGroupCapabilities(deviceId);
        groupCapabilitiesList.Add(capabilities);
      }
      return DeviceNetworkGroupService.GetNetworkGroupCapabilities(groupCapabilitiesList);
    }

    /// <summary>
    /// The result depends on whether the model is known. For an unknown model, the result carries
    /// only ModelName and every other member keeps its constructor default. For a known model, the
    /// converter's output is adjusted by what the device itself reports.
    /// </summary>
    public NetworkGroupCapabilities GetNetworkGroupCapabilities(string deviceId)
    {
      this.loggerMprDeviceNetworkGroupService.LogDebug("GetNetworkGroupCapabilities(" + LogProtector.Hash(deviceId) + ") started.");
      string pacModelName = this.deviceDataAccess.GetDeviceAdaptorParams(deviceId).GetModelName();
      NetworkGroupCapabilities groupCapabilities = new NetworkGroupCapabilities()
      {
        ModelName = pacModelName
      };
      PACModel pacModel = SnmpPACController.GetPACModel(pacModelName);
      if (pacModel != null)
      {
        // The converter's output replaces the object built above, so the earlier instance survives
        // only when no model description is found.
        groupCapabilities = NetworkGroupCapabilitiesConverter.Convert(pacModel);
        DeviceCapability deviceCapabilities = this.deviceDataAccess.GetDeviceCapabilities(deviceId);
        // Fax transmission needs both model support and the device's own fax flag, and a null
        // device flag counts as false. For example, if the model allows it but IsSupportFax is
        // null, the result is false.
        groupCapabilities.IsFaxTxSupported = groupCapabilities.IsFaxTxSupported && deviceCapabilities.IsSupportFax.GetValueOrDefault();
        // Storing in a box needs model support plus either fax or HDD/SSD on the device. For
        // example, model true, fax false and HDD true gives true.
        groupCapabilities.IsStoreInBoxSupported = groupCapabilities.IsStoreInBoxSupported && (deviceCapabilities.IsSupportFax.GetValueOrDefault() || deviceCapabilities.IsSupportHddSsd.GetValueOrDefault());
        this.loggerMprDeviceNetworkGroupService.LogDebug("GetNetworkGroupCapabilities(" + LogProtector.Hash(deviceId) + ") returned " + NetworkGroupCapabilitiesConverter.ToString(groupCapabilities));
      }
      else
        this.loggerMprDeviceNetworkGroupService.LogDebug("GetNetworkGroupCapabilities(" + LogProtector.Hash(deviceId) + "). Device PAC model is null");
      return groupCapabilities;
    }

    /// <summary>
    /// Merges per-device capabilities. A null sequence returns null. Every boolean flag ends up as
    /// the OR across all inputs, and MaxGroups as the largest value seen. ModelName is not carried
    /// into the merged result.
    /// </summary>
    private static NetworkGroupCapabilities GetNetworkGroupCapabilities(IEnumerable<NetworkGroupCapabilities> groupCapabilities)
    {
      if (groupCapabilities == null)
        return null;
      NetworkGroupCapabilities groupCapabilities1 = new NetworkGroupCapabilities();
      foreach (NetworkGroupCapabilities groupCapabilities2 in groupCapabilities)
      {
        // The guard makes each flag sticky: once any device sets it to true, later devices cannot
        // clear it.
        if (!groupCapabilities1.IsNetworkGroupFeatureSupported)
          groupCapabilities1.IsNetworkGroupFeatureSupported = groupCapabilities1.IsNetworkGroupFeatureSupported || groupCapabilities2.IsNetworkGroupFeatureSupported;
        // MaxGroups keeps the maximum. For example, inputs of 10, 50 and 20 give 50, unless the
        // fresh instance's starting value is already larger.
        if (groupCapabilities1.MaxGroups < groupCapabilities2.MaxGroups)
          groupCapabilities1.MaxGroups = groupCapabilities2.MaxGroups;
        // Assigning directly under the false-guard gives the same result as an OR, so this flag
        // behaves like the others.
        if (!groupCapabilities1.IsColor)
          groupCapabilities1.IsColor = groupCapabilities2.IsColor;
        if (!groupCapabilities1.CheckBRAVALIAVersion)
          groupCapabilities1.CheckBRAVALIAVersion = groupCapabilities2.CheckBRAVALIAVersion;
        if (!groupCapabilities1.IsPrintBlackAndWhiteSupported)
          groupCapabilities1.IsPrintBlackAndWhiteSupported = groupCapabilities1.IsPrintBlackAndWhiteSupported || groupCapabilities2.IsPrintBlackAndWhiteSupported;
        if (!groupCapabilities1.IsPrintFullColorSupported)
          groupCapabilities1.IsPrintFullColorSupported = groupCapabilities1.IsPrintFullColorSupported || groupCapabilities2.IsPrintFullColorSupported;
        if (!groupCapabilities1.IsCopyBlackAndWhiteSupported)
          groupCapabilities1.IsCopyBlackAndWhiteSupported = groupCapabilities1.IsCopyBlackAndWhiteSupported || groupCapabilities2.IsCopyBlackAndWhiteSupported;
        if (!groupCapabilities1.IsCopySingleColorSupported)
          groupCapabilities1.IsCopySingleColorSupported = groupCapabilities1.IsCopySingleColorSupported || groupCapabilities2.IsCopySingleColorSupported;
        if (!groupCapabilities1.IsCopyFullColorSupported)
          groupCapabilities1.IsCopyFullColorSupported = groupCapabilities1.IsCopyFullColorSupported || groupCapabilities2.IsCopyFullColorSupported;
        if (!groupCapabilities1.IsFaxTxSupported)
          groupCapabilities1.IsFaxTxSupported = groupCapabilities1.IsFaxTxSupported || groupCapabilities2.IsFaxTxSupported;
        if (!groupCapabilities1.IsSendSupported)
          groupCapabilities1.IsSendSupported = groupCapabilities1.IsSendSupported || groupCapabilities2.IsSendSupported;
        if (!groupCapabilities1.IsStoreInBoxSupported)
          groupCapabilities1.IsStoreInBoxSupported = groupCapabilities1.IsStoreInBoxSupported || groupCapabilities2.IsStoreInBoxSupported;
        if (!groupCapabilities1.IsStoringInMemorySupported)
          groupCapabilities1.IsStoringInMemorySupported = groupCapabilities2.IsStoringInMemorySupported;
        if (!groupCapabilities1.IsCopyDuplexSupported)
          groupCapabilities1.IsCopyDuplexSupported = groupCapabilities1.IsCopyDuplexSupported || groupCapabilities2.IsCopyDuplexSupported;
        if (!groupCapabilities1.IsCopyCombinationSupported)
          groupCapabilities1.IsCopyCombinationSupported = groupCapabilities1.IsCopyCombinationSupported || groupCapabilities2.IsCopyCombinationSupported;
        if (!groupCapabilities1.IsCopyEcoPrintSupported)
          groupCapabilities1.IsCopyEcoPrintSupported = groupCapabilities1.IsCopyEcoPrintSupported || groupCapabilities2.IsCopyEcoPrintSupported;
      }
      return groupCapabilities1;
    }
  }
}
