/*
 * Builds the gateway's DeviceModel from an entry of the cloud's device listing, and from the two
 * of them builds the general extraction properties plus the registration and connection types.
 * ToDeviceModel comes first: ConvertToGeneralDeviceProperties copies most values from the model it
 * produced and reads only the asset number, PnP id and capability flags from the listing entry.
 * Every read of the listing uses null-conditional access. So an entry without a properties block
 * still converts, giving a model with only the device id, empty connection parameters and an empty
 * firmware.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Common.Common;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using ConnectionType = VELRITIX.Utility.DomainModel.Device.Enums.ConnectionType;
using DeviceCapability = VELRITIX.Utility.DomainModel.Device.DeviceCapability;

namespace NetGW.Service.Gateway.Helpers
{
    /// <summary>
    /// Turns a device as the cloud lists it back into the gateway's own device records: the
    /// reverse of what the gateway sends when it registers a device (127's
    /// VelvirelIntegrationDeviceService.Convert), as far as the listing carries the values.
    /// </summary>
    public static class DeviceModelConverter
    {
        /// <summary>The brand the cloud's Jalrovik device type stands for.</summary>
        private const string JalrovikBrandName = "JALROVIK";

        public static DeviceModel ToDeviceModel(DeviceListEntry device)
        {
            var properties = device.DeviceProperties;
            var unique = properties?.UniqueInformation;
            // Only the first network entry that carries an IPv4 block is used. If none does, the
            // address and the mask are both null.
            var ipV4 = properties?.NetworkInformation?.FirstOrDefault(n => n?.IPV4 != null)?.IPV4;
            var capability = properties?.DeviceCapability;

            var model = new DeviceModel
            {
                DeviceId = device.DeviceId,
                SerialNumber = unique?.SerialNumber,
                MACAddress = unique?.MacAddress,
                HostName = unique?.HostName,
                Location = unique?.Location,
                Description = unique?.Description,
                EquipmentId = unique?.EquipmentId,
                ModelName = properties?.ProductName?.Name,
                BaseModelName = properties?.ProductName?.AbsoluteName,
                // The gateway sends Jalrovik only for that brand and the OEM brand as the vendor.
                BrandName = properties?.DeviceType == DeviceType.Jalrovik ? JalrovikBrandName : null,
                OemBrandName = string.IsNullOrEmpty(properties?.VendorName) ? null : properties.VendorName,
                IpAddress = ipV4?.IPAddress,
                SubnetMask = ipV4?.SubNetMask,
                ConnParams = new DeviceConnectionParams(),
                Firmware = ToFirmware(properties?.VersionInformation)
            };

            // The sortable form is derived only when there is an address, so a device without one
            // keeps SortableIpAddress unset.
            if (!string.IsNullOrEmpty(model.IpAddress))
            {
                model.SortableIpAddress = IpHelper.GetConvertedIpAddress(model.IpAddress);
            }

            // Without a capability block, the print speed and the colour and duplex flags keep
            // their defaults.
            if (capability != null)
            {
                // A speed of -1 is how the gateway sends an unknown speed.
                model.PrintSpeed = capability.PrintSpeedBW < 0 ? (int?)null : capability.PrintSpeedBW;
                // Only On counts as supported; every other OnOffType value gives false.
                model.IsColorSupported = capability.ColorSupport == OnOffType.On;
                model.IsDuplexSupported = capability.DuplexSupport == OnOffType.On;
            }

            return model;
        }

        /// <summary>
        /// deviceModel should be the result of ToDeviceModel for the same listing entry, since most
        /// values are copied from it.
        /// </summary>
        public static GeneralDeviceExtractionProperties ConvertToGeneralDeviceProperties(DeviceModel deviceModel, DeviceListEntry device)
        {
            var properties = device.DeviceProperties;
            var unique = properties?.UniqueInformation;
            var capability = properties?.DeviceCapability;

            // When the capability block is missing, Capability is null and IsTdrsDevice is false.
            return new GeneralDeviceExtractionProperties
            {
                Firmware = deviceModel.Firmware,
                Capability = capability == null ? null : new DeviceCapability
                {
                    IsColor = capability.ColorSupport == OnOffType.On,
                    IsSupportDuplex = capability.DuplexSupport == OnOffType.On
                },
                HostName = deviceModel.HostName,
                SysLocation = deviceModel.Location,
                AssetNumber = unique?.AssetNumber,
                EquipmentId = deviceModel.EquipmentId,
                PnpId = unique?.PnpId,
                PrintSpeed = deviceModel.PrintSpeed,
                DeviceStatus = deviceModel.Status,
                IsTdrsDevice = capability?.TdrsDevice == OnOffType.On,
                BrandName = deviceModel.BrandName,
                OEMBrandName = deviceModel.OemBrandName
            };
        }

        /// <summary>
        /// A Jalrovik device reaches the cloud through its device agent; any other device cannot
        /// register itself.
        /// </summary>
        public static RegistrationType ConvertToRegistrationType(DeviceType deviceType)
        {
            return deviceType == DeviceType.Jalrovik ? RegistrationType.DeviceAgent : RegistrationType.None;
        }

        /// <summary>
        /// The cloud lists the connection type in the gateway's own terms.
        /// </summary>
        public static ConnectionType ConvertToConnectionType(ConnectionType gatewayConnectionType)
        {
            // The value is returned unchanged; the alias makes both sides the same enum type.
            return gatewayConnectionType;
        }

        /// <summary>
        /// Never returns null: a missing version list gives an empty firmware.
        /// </summary>
        private static DeviceFirmware ToFirmware(IEnumerable<VersionInformation> versions)
        {
            var firmware = new DeviceFirmware();
            if (versions == null)
            {
                return firmware;
            }

            // Null entries are skipped. If a version type occurs twice, the later entry wins, and
            // types not listed below are ignored.
            foreach (var version in versions.Where(v => v != null))
            {
                switch (version.VersionInformationType)
                {
                    case VersionInformationType.MainVersion:
                        firmware.SystemFirmware = version.Version;
                        break;
                    case VersionInformationType.EngineVersion:
                        firmware.EngineFirmware = version.Version;
                        break;
                    case VersionInformationType.PanelVersion:
                        firmware.PanelFirmware = version.Version;
                        break;
                    case VersionInformationType.ScannerVersion:
                        firmware.ScannerFirmware = version.Version;
                        break;
                }
            }

            return firmware;
        }
    }
}
