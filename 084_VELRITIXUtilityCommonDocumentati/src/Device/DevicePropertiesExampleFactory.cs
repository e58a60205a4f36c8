/*
 * DeviceConstants holds the shared sample values for device documentation, and
 * DevicePropertiesExampleFactory builds each part of a sample device from them.
 * DevicePropertiesExample calls every factory method once to assemble one DeviceProperties, and
 * DeviceBaseInfoLightCollectionExample reads the same constants, so editing a constant changes
 * both samples. The factory keeps no state, and each method returns new objects.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

/// <summary>
/// Const values are copied into calling code at build time, so other assemblies see a changed value
/// only after they are rebuilt.
/// </summary>
public sealed class DeviceConstants
{
    /// <summary>
    /// Used as DeviceId in both the full and the light base-info samples.
    /// </summary>
    public const string DeviceIdentifier = "SNBR168183";

    public const string SerialNumber = "QJK9Z12517";

    public const string ModelName = "TASKalfa 5550ci";

    public const string BaseModelName = "TASKalfa 5550ci";

    public const string AssetNumber = "Asset0809";

    public const string IpAddress = "192.168.50.55";

    public const string SubnetMask = "255.255.255.0";

    public const string HostName = "Host";

    public const string MacAddress = "00:C0:EE:4B:E2:8C";

    public const string DefaultGateway = "192.168.50.1";

    public const string Description = "Description";

    public const string BrandName = "Jalrovik";

    public const string OemBrandName = "";

    public const string SysLocation = "Office";

    public const string PanelMessage = "Low power";

    public const string UserName = "Admin";

    public const string UserPassword = "password";

    public const string SystemFirmware = "2LC_2F00.999.999";

    public const string EngineFirmware = "2LC_1000.999.999";

    public const string ScannerFirmware = "";

    public const string FaxFirmwarePort1 = "";

    public const string FaxFirmwarePort2 = "";

    public const string PanelFirmware = "";

    public const string NicFirmware = "";

    public const string HyPasFirmware = "";

    public const string BrowserFirmware = "";

    public const string EnhancementPackage = "";

    public const string DeviceOptionUnitCategory = "";

    public const string DeviceOptionUnitName = "";
}

/// <summary>
/// Stateless builder. DevicePropertiesExample keeps one instance and calls each method once per
/// example.
/// </summary>
public sealed class DevicePropertiesExampleFactory
{
    public DeviceBaseInfo CreateDeviceBaseInfo()
    {
        // The three timestamps each read DateTime.UtcNow separately, in initializer order, so
        // DiscoveredOn, ConnectedOn and LastSeen may differ by a few ticks. Mask takes its value
        // from DeviceConstants.SubnetMask.
        return new DeviceBaseInfo
        {
            DeviceId = DeviceConstants.DeviceIdentifier,
            SerialNumber = DeviceConstants.SerialNumber,
            ModelName = DeviceConstants.ModelName,
            BaseModelName = DeviceConstants.BaseModelName,
            AssetNumber = DeviceConstants.AssetNumber,
            IpAddress = DeviceConstants.IpAddress,
            HostName = DeviceConstants.HostName,
            Mask = DeviceConstants.SubnetMask,
            MacAddress = DeviceConstants.MacAddress,
            DefaultGateway = DeviceConstants.DefaultGateway,
            Description = DeviceConstants.Description,
            BrandName = DeviceConstants.BrandName,
            OemBrandName = DeviceConstants.OemBrandName,
            DiscoveredOn = DateTime.UtcNow,
            ConnectedOn = DateTime.UtcNow,
            SysLocation = DeviceConstants.SysLocation,
            LastSeen = DateTime.UtcNow,
        };
    }

    public DeviceConnectionParams CreateDeviceConnectionParams()
    {
        // Returns only constructor defaults; no constant is applied.
        return new DeviceConnectionParams();
    }

    public DeviceFirmware CreateDeviceFirmware()
    {
        // Copies each firmware constant into the property of the same name.
        return new DeviceFirmware
        {
            SystemFirmware = DeviceConstants.SystemFirmware,
            EngineFirmware = DeviceConstants.EngineFirmware,
            ScannerFirmware = DeviceConstants.ScannerFirmware,
            FaxFirmwarePort1 = DeviceConstants.FaxFirmwarePort1,
            FaxFirmwarePort2 = DeviceConstants.FaxFirmwarePort2,
            PanelFirmware = DeviceConstants.PanelFirmware,
            NicFirmware = DeviceConstants.NicFirmware,
            HyPasFirmware = DeviceConstants.HyPasFirmware,
            BrowserFirmware = DeviceConstants.BrowserFirmware,
            EnhancementPackage = DeviceConstants.EnhancementPackage,
        };
    }

    public DeviceCapability CreateDeviceCapability()
    {
        // Returns constructor defaults only.
        return new DeviceCapability();
    }

    public List<DeviceOptionUnit> CreateDeviceOptionUnits()
    {
        // A single option unit whose Name and Category are literal placeholder text.
        return new List<DeviceOptionUnit>
        {
            new()
            {
                Name = "Name",
                Category = "Category",
            },
        };
    }

    public List<DeviceMediaInput> CreateDeviceMediaInputs()
    {
        // Two media inputs show a list with more than one entry; target-typed new() takes
        // List<DeviceMediaInput> from the return type.
        return new()
        {
            new DeviceMediaInput { MediaType = "Plain", MediaSize = "A4" },
            new DeviceMediaInput { MediaType = "Letterhead", MediaSize = "Envelope #9" },
        };
    }

    public DeviceMemory CreateMemory()
    {
        // Target-typed new() builds a DeviceMemory with constructor defaults.
        return new();
    }

    public IEnumerable<string> CreateTags()
    {
        // A one-item list exposed as IEnumerable<string>.
        return new List<string> {"Tag #1"};
    }

    public IEnumerable<string> CreatePanelMessages()
    {
        // Wraps the single PanelMessage constant in a new list.
        return new List<string>
        {
            DeviceConstants.PanelMessage,
        };
    }
}
