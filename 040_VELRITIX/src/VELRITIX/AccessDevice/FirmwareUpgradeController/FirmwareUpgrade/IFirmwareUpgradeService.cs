/*
 * Declares the firmware upgrade service. It reads a device's current version over SNMP or from
 * stored DeviceFirmware data and compares versions under a named logic. It checks whether a device
 * matches a Firmware, and upgrades a device through a server agent while raising OnUpgradeProgress
 * and exposing UpgradeInProgress. Firmware info is fetched asynchronously for a set of device IDs
 * through a service route.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade
{
    public interface IFirmwareUpgradeService
    {
        event EventHandler<UpgradeEventArgs> OnUpgradeProgress;
        bool UpgradeInProgress { get; }
        int CompareFirmwareVersion(string compLogic, string currentVersion, string firmwareVersion);
        string GetDeviceFirmwareVersion(Firmware firmware, string modelName, SnmpParams snmpParams);
        /// <summary>
        /// The C# out rule means deviceVersion is assigned on every normal return, even when the
        /// result is false. deviceFirmware may be omitted and defaults to null.
        /// </summary>
        bool IsDeviceMatchesWithFirmware(FirmwareUpgradeModel device, Firmware firmware, out string deviceVersion, DeviceFirmware deviceFirmware = null);
        UpgradeResult UpgradeDevice(FirmwareUpgradeModel device, Firmware firmware, ServerAgentInfo serverAgentInfo);
        Task<IEnumerable<FirmwareUpgradeModel>> GetDevicesFirmwareInfo(IEnumerable<string> deviceIds, string deviceServiceRoute);
        DeviceGeneration GetDeviceGeneration(string modelName, string ip);
        string GetDeviceFirmwareVersionFromDb(Firmware firmware, DeviceFirmware deviceFirmware);
        string GetPreviousVersion(string category, string version, string type, string optional, DeviceFirmware previous);
    }
}
