/*
 * Each method looks up a backing service's endpoint in _serviceRegistry by service name, builds a
 * route on it, and then makes one outbound call. Restart and TCP send-data configurations are
 * posted through PostConfigurationAsync, which returns the operations the service reports. Device
 * settings and the address book id are fetched with GET requests. The three upload methods first
 * copy the incoming file into memory and then post it as a multipart file.
 */
namespace VELRITIX.Manager.AutomaticConfiguration.Service;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.Utility.DomainModel.HyPASApplications;

public partial class AutomaticConfigurationService : IAutomaticConfigurationService
{
  public async Task<IEnumerable<Operation>> DeviceRestart(DeviceRestartConfigurationInfo info)
  {
    // The endpoint is looked up again on every call, so a change in the registry shows up on the
    // next request.
    string deviceUrl = (await _serviceRegistry.GetService(ServiceName.DeviceRestart)).ServiceEndpoint.ToString();
    string baseEndpoint = RestartRoutes.RestartRouteHelper(deviceUrl, "operations");
    return await PostConfigurationAsync
    (
      baseEndpoint,
      info,
      null,
      null
    );
  }

  public async Task<DeviceSettingsSectionsValues> GetDeviceSettings(string deviceId)
  {
    string address = (await _serviceRegistry.GetService(ServiceName.DeviceSettings)).ServiceEndpoint.ToString();
    string baseEndpoint = DeviceSettingsRoutes.DeviceSettingRouteHelper(address, "settings/");
    // The device identifier travels as a query parameter named deviceId; the service answers the
    // device's values, which make the device settings section.
    var deviceSettings = await PostHelper.GetRequestParams<DeviceSettingsValues>
    (
      baseEndpoint,
      new Dictionary<string, string>
      {
        {
          "deviceId", deviceId
        }
      }
    );
    // Only the DeviceSettings part of the section wrapper is filled in here.
    return new DeviceSettingsSectionsValues { DeviceSettings = deviceSettings };
  }

  /// <summary>
  /// Loading the address book and getting its id are the same request, so this simply returns
  /// GetAddressBookId's result.
  /// </summary>
  public Task<int> LoadAddressBookFromDevice(string deviceId) => GetAddressBookId(deviceId);

  public async Task<int> GetAddressBookId(string deviceId)
  {
    string address = (await _serviceRegistry.GetService(ServiceName.AddressBook)).ServiceEndpoint.ToString();
    // The device id is passed alongside the route template, which holds the {deviceId} placeholder
    // for it.
    return await PostHelper.GetRequest<int>
    (
      AddressBookRoutes.AddressBookRouteHelper(address, "devices/{deviceId}/address-book", deviceId)
    );
  }

  public async Task<IEnumerable<Operation>> TcpSendDataSend(TcpSendDataConfigurationInfo info)
  {
    // Send-data operations go to the TCP send data service, under the name it registers.
    string deviceUrl = (await _serviceRegistry.GetService(ServiceName.VELRITIX_Service_TCP_SendData_Title)).ServiceEndpoint.ToString();
    // The same "operations" route name is used as for restarts, but built on the TCP send data
    // service's address.
    string baseEndpoint = TCPSendDataRoutes.TcpSendDataRouteHelper(deviceUrl, "operations");

    return await PostConfigurationAsync
    (
      baseEndpoint,
      info,
      null,
      null
    );
  }

  public async Task<string> UploadPackageAndGetPackageId(IFormFile package, IEnumerable<string> deviceIds)
  {
    string address = (await _serviceRegistry.GetService(ServiceName.FirmwareUpgrade)).ServiceEndpoint.ToString();
    string baseEndpoint = FirmwareUpgradeRoutes.FirmwareUpgradeRouteHelper(address, "devices/upload");

    // The whole package is held in memory before it is sent, so memory use grows with the file
    // size.
    var memoryStream = new MemoryStream();
    package.OpenReadStream().CopyTo(memoryStream);
    memoryStream.Position = 0; // Reset the position so it reads from the beginning
    // Device ids are sent as a single comma-joined field, so ["a","b"] becomes "a,b" and an empty
    // list becomes an empty string.
    var response = await PostHelper.PostFile(baseEndpoint, memoryStream, "package", package.FileName, "deviceIds", string.Join(",", deviceIds));
    // The response body is read as a PackageValidationResult, and only its PackageId is returned
    // to the caller.
    return JsonHelpers.CreateFromJsonString<PackageValidationResult>(await response.Content.ReadAsStringAsync()).PackageId;
  }

  public async Task<int> UploadPackageAndGetPackageIdAsync(IFormFile package)
  {
    string address = (await _serviceRegistry.GetService(ServiceName.HyPASManagement)).ServiceEndpoint.ToString();
    string baseEndpoint = HyPASManagementRoutes.HypasRouteHelper(address, "package/upload");

    var memoryStream = new MemoryStream();
    package.OpenReadStream().CopyTo(memoryStream);
    memoryStream.Position = 0; // Reset the position so it reads from the beginning

    // Unlike the firmware upload, no device list is sent, so the package is only stored by the
    // management service.
    var response = await PostHelper.PostFile(baseEndpoint, memoryStream, "package", package.FileName);
    string responseBody = await response.Content.ReadAsStringAsync();

    // Only the first returned package is used. ElementAt(0) throws if the Packages list is empty,
    // and Convert.ToInt32 turns that package's id into the int result.
    return Convert.ToInt32(JsonHelpers.CreateFromJsonString<PackageUploadResult>(responseBody).Packages.ElementAt(0).PackageId);
  }

  public async Task<int> UploadApplicationToDevicesThroughTcpSendData(IFormFile package)
  {
    string address = (await _serviceRegistry.GetService(ServiceName.VELRITIX_Service_TCP_SendData_Title)).ServiceEndpoint.ToString();
    string baseEndpoint = TCPSendDataRoutes.TcpSendDataRouteHelper(address, "upload");

    var memoryStream = new MemoryStream();
    package.OpenReadStream().CopyTo(memoryStream);
    memoryStream.Position = 0; // Reset the position so it reads from the beginning

    // The file goes under the form field "data", not "package", and the response is discarded.
    _ = await PostHelper.PostFile(baseEndpoint, memoryStream, "data", package.FileName);
    return 1; // Ignore operation result of TCPSend module due to lack of routes on CUI SDK
  }
}
