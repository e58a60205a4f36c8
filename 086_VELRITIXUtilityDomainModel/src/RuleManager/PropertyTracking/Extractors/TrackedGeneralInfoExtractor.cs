/*
 * Maps ten firmware tracked properties to delegates that each read one field from the Firmware
 * member of a GeneralDeviceExtractionProperties object. The map is rebuilt on each call. The rule
 * checker factory judges all ten with StringRuleChecker, so a firmware property added here also
 * needs a case there, or GetRuleChecker throws for it.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;


namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedGeneralInfoExtractor : TrackedPropertiesExtractor<GeneralDeviceExtractionProperties>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // FirmwareEnhancementPackageFirmware is the only key whose member name,
            // EnhancementPackage, drops the Firmware suffix; every other key reads the member
            // named after the rest of its key.
            return new Dictionary<TrackedProperty, PropertyValueExtractor>
            {
                {
                    TrackedProperty.FirmwareSystemFirmware, f => f.Firmware.SystemFirmware
                },
                {
                    TrackedProperty.FirmwareScannerFirmware, f => f.Firmware.ScannerFirmware
                },
                {
                    TrackedProperty.FirmwareFaxFirmwarePort1, f => f.Firmware.FaxFirmwarePort1
                },
                {
                    TrackedProperty.FirmwareFaxFirmwarePort2, f => f.Firmware.FaxFirmwarePort2
                },
                {
                    TrackedProperty.FirmwarePanelFirmware, f => f.Firmware.PanelFirmware
                },
                {
                    TrackedProperty.FirmwareNicFirmware, f => f.Firmware.NicFirmware
                },
                {
                    TrackedProperty.FirmwareHyPasFirmware, f => f.Firmware.HyPasFirmware
                },
                {
                    TrackedProperty.FirmwareBrowserFirmware, f => f.Firmware.BrowserFirmware
                },
                {
                    TrackedProperty.FirmwareEngineFirmware, f => f.Firmware.EngineFirmware
                },
                {
                    TrackedProperty.FirmwareEnhancementPackageFirmware, f => f.Firmware.EnhancementPackage
                }
            };
        }
    }
}
