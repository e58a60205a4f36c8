using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents an interface to retrieve device data from the storage
    /// </summary>
    public interface IDeviceWorkerDataAccess
    {
        /// <summary>
        /// Updates the physical location of the device in the database
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="deviceIp">Device IP address</param>
        /// <param name="location">Device location</param>
        /// <returns>Returns true if has been updated successfully, otherwise false</returns>
        bool UpdateDeviceLocation(string deviceId, string deviceIp, string location);

        /// <summary>
        /// Updates the device asset number in the database
        /// </summary>
        /// <param name="deviceId">>Device identifier</param>
        /// <param name="assetNumber">Device asset number</param>
        /// <returns>Returns true if has been updated successfully</returns>
        bool UpdateDeviceAssetNumber(string deviceId, string assetNumber);

        /// <summary>
        /// Updates the device's toner information
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="toners">Object describing the device's toners</param>
        /// <param name="additionalParams">Additional device parameters</param>
        /// <returns>Returns true if have been updated successfully</returns>
        bool UpdateDeviceToners(string deviceId, Toners toners, DeviceUpdateAdditionalParams additionalParams);

        /// <summary>
        /// Updates the device's toner (consumable) information from gateway (machine not in a network)
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="toners">Consumable information</param>
        /// <returns>Returns true if have been updated successfully</returns>
        bool UpdateTonersGateway(string deviceId, TonersGateway toners);

        /// <summary>
        /// Updates the generic device properties
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="deviceIp">Device IP address</param>
        /// <param name="properties">Specific properties from the device</param>
        /// <returns>Returns true when successfully updated the specific properties</returns>
        bool UpdateGeneralDeviceProperties(string deviceId, string deviceIp, GeneralDeviceExtractionProperties properties);

        /// <summary>
        /// Updates the device's firmware information
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="deviceIp">Device IP address</param>
        /// <param name="firmware">Object describing the device's firmware</param>
        /// <param name="additionalParams">Additional device parameters</param>
        /// <returns>Returns true if have been updated successfully</returns>
        bool UpdateDeviceFirmware(string deviceId, string deviceIp, DeviceFirmwareExtended firmware, DeviceUpdateAdditionalParams additionalParams);

        /// <summary>
        /// Updates optional units information for device
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="units">Optional units information that needs to be updated</param>
        /// <returns>True if device optional units information was updated successfully. False if impossible process data.</returns>
        bool UpdateDeviceOptionUnits(string deviceId, IEnumerable<DeviceOptionUnit> units);

        /// <summary>
        /// Updates device panel messages
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="panelMessages">Panel messages</param>
        /// <returns>Returns true if panel messages were updated successfully</returns>
        bool UpdateDevicePanelMessages(string deviceId, IEnumerable<string> panelMessages);

        /// <summary>
        /// Updates devices media inputs data
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="mediaInputs">Device media input</param>
        /// <returns>Returns true if operation succeeded otherwise returns false</returns>
        bool UpdateDeviceMediaInputs(string deviceId, IEnumerable<DeviceMediaInput> mediaInputs);

        /// <summary>
        /// Updates devices maintenance kit data
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="maintenanceKit">Device maintenance kit</param>
        /// <returns>Returns true if operation succeeded otherwise returns false</returns>
        bool UpdateDeviceMaintenanceKit(string deviceId, IEnumerable<DeviceMaintenanceKit> maintenanceKit);

        /// <summary>
        /// Inserts or updates information about device capabilities in the database
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="deviceCapability">Device capabilities</param>
        /// <param name="additionalParams">Additional device parameters</param>
        void InsertOrUpdateDeviceCapabilities(string deviceId, DeviceCapabilityExtended deviceCapability, DeviceUpdateAdditionalParams additionalParams);

        /// <summary>
        /// Inserts or Updates the current counters if the device changed its total counter value or has been replaced
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="counters">Device counters</param>
        /// <param name="additionalParams">Additional device parameters</param>
        /// <returns>Returns true if pages added to the table due to the page changed</returns>
        bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCounters counters, DeviceUpdateAdditionalParams additionalParams);

        /// <summary>
        /// Inserts or Updates the current counters if the device changed its total counter value or has been replaced (only for Gateway)
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="counters">Last highest yet not saved device counter value</param>
        bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCountersGateway counters);

        /// <summary>
        /// Gets the latest value of the device's and all of its logical units if it has any
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <returns>Returns the latest device total page count</returns>
        long? GetDeviceLatestTotalPageCount(string deviceId);

        /// <summary>
        /// Updates the device's certificate list
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="certificates">Data class of certificate</param>
        /// <returns>Returns true if the device certificates were updated successfully</returns>
        bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates);

        /// <summary>
        /// Updates device's HyPAS applications
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="applications">HyPAS applications</param>
        /// <returns>Returns true if panel messages were updated successfully</returns>
        bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications);

        /// <summary>
        /// Update Optional Functions information of device
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="optionalFunctions">Optional Functions information that need to be updated</param>
        /// <returns>True if credentials information was updated successfully. False if impossible process data.</returns>
        bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions);

        /// <summary>
        /// Updates the device's waste toner status information
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="wasteTonerStatus">Indication of how full a waste toner is</param>
        /// <returns>Returns true if the status was updated successfully</returns>
        bool UpdateDeviceWasteTonerStatus(string deviceId, WasteTonerStatus wasteTonerStatus);
    }
}
