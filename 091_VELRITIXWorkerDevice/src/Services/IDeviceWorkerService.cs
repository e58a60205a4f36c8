/*
 * Declares the contract a device worker uses to store and read per-device data (location,
 * properties, supplies, counters, certificates, alerts, applications, optional functions) and to
 * queue device jobs. Nearly every member is keyed by a device id string. Writes mostly report
 * success as a bool, and reads return the stored domain model. Because it extends
 * IWorkerServiceExtension, an implementation also serves as that worker extension.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.Device.Services
{
    public interface IDeviceWorkerService : IWorkerServiceExtension
    {
        bool UpdateDeviceLocation(string deviceId, string deviceIp, string location);
        bool UpdateDeviceAssetNumber(string deviceId, string assetNumber);
        bool UpdateGeneralDeviceProperties(string deviceId, string deviceIp, GeneralDeviceExtractionProperties properties);
        bool UpdateDeviceToners(string deviceId, Toners toners);
        /// <summary>
        /// The gateway variants take their own model types, so toners and counters reported through
        /// a gateway are kept apart from the plain device models.
        /// </summary>
        bool UpdateTonersGateway(string deviceId, TonersGateway toners);
        bool UpdateDeviceCounters(string deviceId, DeviceCounters counters);
        bool UpdateDeviceCountersGateway(string deviceId, DeviceCountersGateway counters);
        bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates);
        void UpdateProtocolsConstraints(string deviceId, AvailableProtocolsConstraints constraints);
        /// <summary>
        /// This overload returns only the success flag; use the overload below when callers also
        /// need the before and after active alert lists.
        /// </summary>
        bool MergeAndUpdateDeviceAlerts(string deviceId, DeviceAlertsInfo alerts, DeviceStatus deviceStatus);
        /// <summary>
        /// Both out lists must be assigned by every implementation, so callers can compare the
        /// newly active alerts with the previously active ones after the merge.
        /// </summary>
        bool MergeAndUpdateDeviceAlerts(string deviceId, DeviceAlertsInfo deviceAlertsInfo, DeviceStatus deviceStatus, out List<DeviceAlert> newActiveAlerts, out List<DeviceAlert> oldActiveAlerts);
        bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications);
        bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions);
        DeviceCounters GetDeviceCounters(string deviceId);
        DeviceCountersGateway GetDeviceCountersGateway(string deviceId);
        GeneralDeviceExtractionProperties GetGeneralDeviceProperties(string deviceId);
        Toners GetLastDeviceToners(string deviceId);
        /// <summary>
        /// Unlike the other update members, this returns an OperationExecutionResult rather than a
        /// bool. The isLocalDeviceAgent flag is part of the contract and is passed in by the
        /// caller.
        /// </summary>
        OperationExecutionResult UpdateDeviceProperties(string deviceId, SetDevicePropertiesRequest properties,bool isLocalDeviceAgent);
        /// <summary>
        /// Takes the live IDeviceController as well as the adaptor parameters, so the mode can be
        /// applied through that controller.
        /// </summary>
        bool UpdateDeviceAuthenticationMode(string deviceId, DeviceAdaptorParams deviceAdaptorParams, IDeviceController controller);
        DeviceStatus GetDeviceStatus(string deviceId);
        void AddTonerPeriodicDays(string deviceId, Toners toners);
        bool AddAlertToUnmergedTable(string deviceId, DeviceAlertsInfo newAlertsInfo, DeviceStatus deviceStatus);
        bool IsUsbDeviceController(IDeviceController controller);
        /// <summary>
        /// The nullable return lets an implementation report that no quota value is available.
        /// </summary>
        int? GetDocumentBoxMaxQuota(DeviceAdaptorParams deviceAaptorParams, VELRITIX.Utility.DomainModel.ImportMinezo.Status status, GeneralDeviceExtractionProperties properties);
        /// <summary>
        /// Maps one IP address to possibly several registered USB device ids.
        /// </summary>
        IEnumerable<string> GetRegisteredUsbDeviceIds(string ipAddress);
        WasteTonerStatus GetWasteTonerStatus(string deviceId, DeviceAlertsInfo newAlertsInfo, DeviceStatus deviceStatus);
        DeviceCapability GetDeviceCapability(string deviceId);

        /// <summary>
        /// Queue a device job and give its request id: general information refresh, status
        /// refresh of several devices, connection settings change, connection settings reading.
        /// </summary>
        System.Threading.Tasks.Task<int?> RegisterRECRequest(string deviceId, Microsoft.Extensions.Caching.Memory.IMemoryCache memoryCache);
        /// <summary>
        /// Takes an array so that several devices share one queued request and one returned id; a
        /// null id means no request id was given.
        /// </summary>
        System.Threading.Tasks.Task<int?> RegisterCMRequest(string[] deviceIds);
        System.Threading.Tasks.Task<int?> RegisterURCSRequest(string deviceId, DeviceConnectionParams connectionParams);
        System.Threading.Tasks.Task<int?> RegisterDCSRequest(string deviceId);
    }
}
