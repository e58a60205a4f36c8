/*
 * Converts a stored device record, its HyPAS applications and its optional functions into the
 * DeviceRegistrationRequest that is posted to the device registration service.
 * ConstructPostDeviceModel is the entry point: it calls the other Construct methods, and each of
 * them builds one section of the request from the record. Whatever a section must leave out is
 * logged at debug level. Source values become request enums in three ways: through the three
 * static lookup tables, through ternaries that turn nullable booleans into On/Off, and through
 * direct casts between enums. Firmware versions come partly from named firmware fields and partly
 * from a JSON table keyed by FirmwareTableType numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Utility.DomainModel.Device;
using DeviceRegistrationData = VELRITIX.Utility.DomainModel.Device.DeviceRegistrationData;
using LicenseType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.LicenseType;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.Device.InterpreterLanguage;
using OBROVIK.Utility.DomainModel.Device.WiFi.Enum;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

using NetGW.Service.Gateway.Enums;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using Enum = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using DeviceCapability = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceCapability;
using DeviceProperties = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceProperties;
using NetworkInterfaceType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.NetworkInterfaceType;
using WirelessLANConnectionStatusType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.WirelessLANConnectionStatusType;
using WirelessLANSecurity = VELRITIX.Utility.DomainModel.Device.Enums.WirelessInfoSecurity;
using WifiDirectSecurity = VELRITIX.Utility.DomainModel.Device.Enums.WirelessInfoSecurity;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

namespace NetGW.Worker.EvriZa.Services
{
    /// <summary>
    /// Legacy device converting methods from VELVIREL_Integration_with_PDM_Gateway_API_v1_12.
    /// </summary>
    internal sealed partial class VelvirelIntegrationDeviceService
    {
        #region Mapping collections

        /// <summary>
        /// Maps the display-language text that the device reports to the DisplayLanguage enum.
        /// Lookup uses the dictionary's default case-sensitive comparer, so the text must match a
        /// key exactly, spacing included. For example, "Portuguese (Brazil)" has a space before the
        /// parenthesis, while "Catalonian(Catalan)" has none. Text with no matching key does not
        /// fail: ConstructPostDeviceModel simply leaves DisplayLanguage unset.
        /// </summary>
        private static readonly Dictionary<string, DisplayLanguage> _languages =
           new Dictionary<string, DisplayLanguage>() {
               { "English", DisplayLanguage.English },
               { "Russian", DisplayLanguage.Russian },
               { "Dutch", DisplayLanguage.Dutch },
               { "French", DisplayLanguage.French },
               { "Spanish", DisplayLanguage.Spanish },
               { "Hungarian", DisplayLanguage.Hungarian },
               { "Italian", DisplayLanguage.Italian },
               { "Danish", DisplayLanguage.Danish },
               { "Swedish", DisplayLanguage.Swedish },
               { "Norwegian", DisplayLanguage.Norwegian },
               { "German", DisplayLanguage.German },
               { "Portuguese (Brazil)", DisplayLanguage.PortugueseBrazil },
               { "Japanese", DisplayLanguage.Japanese },
               { "Romanian", DisplayLanguage.Romanian },
               { "Thai", DisplayLanguage.Thai },
               { "Greek", DisplayLanguage.Greek },
               { "Polish", DisplayLanguage.Polish },
               { "Turkish", DisplayLanguage.Turkish },
               { "Hindi", DisplayLanguage.Hindi },
               { "Portuguese", DisplayLanguage.Portuguese },
               { "Finnish", DisplayLanguage.Finnish },
               { "Lithuanian", DisplayLanguage.Lithuanian },
               { "Czech", DisplayLanguage.Czech },
               { "Korean", DisplayLanguage.Korean },
               { "Simplified Chinese", DisplayLanguage.SimplifiedChinese },
               { "Traditional Chinese", DisplayLanguage.TraditionalChinese },
               { "Arabic", DisplayLanguage.Arabic },
               { "Hebrew", DisplayLanguage.Hebrew },
               { "Catalonian(Catalan)", DisplayLanguage.Catalonian }
           };

        /// <summary>
        /// Translates optional-function types into option-kit types for OptionKitInformation. Only
        /// the types listed here are ever reported, and ConstructUnitConfiguration drops any other
        /// type. Some pairs do not share a name: DeviceSpecificOption is reported as
        /// DataOverwriteSanitizer, Swm as SecureWatermark, and Wireless as
        /// WirelessNetworkInterface.
        /// </summary>
        private static readonly Dictionary<OptionalFunctionType, Enum.OptionKitType> _optionFunctMapping =
           new Dictionary<OptionalFunctionType, Enum.OptionKitType>()
           {
               { OptionalFunctionType.ExpandMemory, Enum.OptionKitType.ExpandMemory },
               { OptionalFunctionType.HardDisk, Enum.OptionKitType.HardDisk },
               { OptionalFunctionType.FaxKit, Enum.OptionKitType.Fax },
               { OptionalFunctionType.Wireless, Enum.OptionKitType.WirelessNetworkInterface },
               { OptionalFunctionType.DeviceSpecificOption, Enum.OptionKitType.DataOverwriteSanitizer },
               { OptionalFunctionType.WiFiDirect, Enum.OptionKitType.WiFiDirect },
               { OptionalFunctionType.FieryController, Enum.OptionKitType.FieryController },
               { OptionalFunctionType.Swm, Enum.OptionKitType.SecureWatermark }
           };

        /// <summary>
        /// Translates HyPAS application categories into ApplicationCategoryType values, with User
        /// and Operation becoming UserApplication and OperationApplication. A category missing from
        /// this table is dropped from the application's ApplicationCategory list rather than
        /// causing an error.
        /// </summary>
        private static readonly Dictionary<OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory, ApplicationCategoryType> _hyPasCategoryMapping =
           new Dictionary<OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory, ApplicationCategoryType>()
           {
               { OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory.Ecosys, ApplicationCategoryType.Ecosys },
               { OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory.Authentication, ApplicationCategoryType.Authentication },
               { OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory.Accounting, ApplicationCategoryType.Accounting },
               { OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory.Scan, ApplicationCategoryType.Scan },
               { OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory.User, ApplicationCategoryType.UserApplication },
               { OBROVIK.Utility.DomainModel.HyPASApplications.HyPASCategory.Operation, ApplicationCategoryType.OperationApplication }
           };

        #endregion

        /// <summary>
        /// Assembles the registration request for one device. Every Construct method it calls reads
        /// device.BaseInfo, so BaseInfo must not be null; PostDeviceProperties checks this before
        /// calling. UnitConfiguration may come back null, and the request is then built without it.
        /// VendorName and the product Name are forced to empty strings when missing, while
        /// AbsoluteName is copied and may stay null.
        /// </summary>
        private DeviceRegistrationRequest ConstructPostDeviceModel(DeviceRegistrationData device,
            List<HyPASApplication> hypasApps, List<OptionalFunction> optionalFunctions)
        {
            // The device type is Jalrovik only when the brand is exactly JALROVIK, ignoring case.
            // Every other brand, including a null one, is Oem.
            var deviceProperties = new DeviceInfoForRegistration
            {
                DeviceId = device.BaseInfo.DeviceId,
                DeviceProperties = new DeviceProperties
                {
                    DeviceType = string.Equals(device.BaseInfo.BrandName, "JALROVIK", StringComparison.OrdinalIgnoreCase) ?
                        Enum.DeviceType.Jalrovik : Enum.DeviceType.Oem,
                    VendorName = device.BaseInfo.OemBrandName ?? string.Empty,
                    ProductName = new ProductName
                    {
                        Name = device.BaseInfo.ModelName ?? string.Empty,
                        AbsoluteName = device.BaseInfo.BaseModelName
                    },
                    VersionInformation = ConstructVersionInformation(device),
                    UniqueInformation = ConstructUniqueInformation(device),
                    NetworkInformation = ConstructNetworkInformation(device),
                    DeviceCapability = ConstructDeviceCapability(device),
                    TimeZone = GetTimeZoneOffset(device.BaseInfo.TimeZone),
                    UnitConfiguration = ConstructUnitConfiguration(device, hypasApps, optionalFunctions)
                }
            };
            // The blank check comes first because Dictionary.ContainsKey throws on a null key. The
            // language is set only for an exact key: "German" yields DisplayLanguage.German, while
            // "german" or "German " leaves the property at its default.
            if (!string.IsNullOrWhiteSpace(device.BaseInfo.DisplayLanguage) && _languages.ContainsKey(device.BaseInfo.DisplayLanguage))
            {
                deviceProperties.DeviceProperties.DisplayLanguage = _languages[device.BaseInfo.DisplayLanguage];
            }
            // Gateway information carries only the connection type from BaseInfo. The same value
            // also blanks the host names for e-mail devices and selects the simplified
            // unit-configuration path.
            deviceProperties.DeviceProperties.GatewayInformation = new GatewayInformation
            {
                GatewayConnectionType = device.BaseInfo.GwConnectionType
            };
            // Wraps the device information in the top-level request; no other member of the
            // request is set here.
            var deviceRegistrationRequest = new DeviceRegistrationRequest
            {
                DeviceInfoForRegistration = deviceProperties
            };
            return deviceRegistrationRequest;
        }

        /// <summary>
        /// Builds the list of firmware versions to report. Each candidate pairs a
        /// VersionInformationType with a value, taken either from a named property of
        /// device.Firmware or, through GetVersionFromTable, from the JSON firmware table.
        /// Candidates whose value is null, empty or whitespace are then filtered out, and the rest
        /// keep the order of the array. The result is never empty: when no version is usable, it
        /// holds a single MainVersion entry with an empty string.
        /// </summary>
        private List<VersionInformation> ConstructVersionInformation(DeviceRegistrationData device)
        {
            // Stays null unless the record carries table text that deserializes.
            // GetVersionFromTable treats a null table as having no keys, so every table-based
            // candidate is then dropped by the filter.
            Dictionary<int, string> fwTable = null;
            // Empty or missing table text skips deserialization entirely, so no exception handling
            // is needed on that path.
            if (!string.IsNullOrEmpty(device.Firmware?.FirmwareFromTable))
            {
                try
                {
                    // The table is a JSON object whose keys are FirmwareTableType numbers. For
                    // example, {"28":"1.0"} supplies the EngineIOVersion candidate, because
                    // Engineio counts to 28. Json.NET converts the string keys to int while
                    // deserializing.
                    fwTable = JsonConvert.DeserializeObject<Dictionary<int, string>>(device.Firmware.FirmwareFromTable);
                }
                catch (JsonSerializationException ex)
                {
                    // Text that cannot be converted to Dictionary<int, string> is logged and then
                    // treated as an absent table. The named firmware fields are still reported.
                    _logger.LogError(ex, "ConstructVersionInformation(): Exception occurred during firmware table deserialization");
                    fwTable = null;
                }
            }
            // This is only a debug message. A missing or empty table does not stop the method; it
            // only yields null for every table-based candidate.
            if (fwTable == null || fwTable.Count < 1)
            {
                _logger.LogDebug("ConstructVersionInformation(): Firmware table is empty");
            }
            // The fixed order of this array becomes the order of the reported list. Some versions
            // have their own field on device.Firmware. Others exist only in the table and are
            // selected by casting a FirmwareTableType member to its int key.
            var vInfo = new[]
            {
                // package version
                new VersionInformation
                {
                    // From here on, device.Firmware is read without a null check, so the record
                    // must carry a Firmware object for the list to be built.
                    VersionInformationType = VersionInformationType.PackageVersion,
                    Version = device.Firmware.PackageVersionInfo
                },
                // MAIN version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.MainVersion,
                    Version = device.Firmware.SystemFirmware
                },
                // Engine version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.EngineVersion,
                    Version = device.Firmware.EngineFirmware
                },
                // Panel version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.PanelVersion,
                    Version = device.Firmware.PanelFirmware
                },
                // Scanner version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ScannerVersion,
                    Version = device.Firmware.ScannerFirmware
                },
                // HighVoltage version
                // Motor version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.HighVoltageVersion,
                    Version = device.Firmware.HighVoltFirmware
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.MotorVersion,
                    Version = device.Firmware.MotorFirmware
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.SleepVersion,
                    Version = device.Firmware.SleepFirmware
                },
                // Finisher 1000 version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Finisher1000Version,
                    Version = device.Firmware.Finisher1000Firmware
                },
                // Finisher 3000 Mainframe and Middle version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Finisher3000MainframeVersion,
                    Version = device.Firmware.Finisher3000MainframeFirmware
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Finisher3000MiddleVersion,
                    Version = device.Firmware.Finisher3000MiddleFirmware
                },
                // Finisher 3000 Booklet version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Finisher3000BookletVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Finisher3000booklet)
                },
                // Mailbox 3000 version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Mailbox3000Version,
                    Version = device.Firmware.Mailbox3000Firmware
                },
                // Feeder 500 version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Feeder500Version,
                    Version = device.Firmware.Feeder500Firmware
                },
                // Feeder 3000 version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Feeder3000Version,
                    Version = device.Firmware.Feeder3000Firmware
                },
                // Document Processor version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.DocumentProcessorVersion,
                    Version = device.Firmware.DocumentProcessorFirmware
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.DuplexDocumentProcessorVersion,
                    Version = device.Firmware.DuplexDocumentProcessor
                },
                // Fax version port 1
                // Fax version port 2
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.FaxVersionPort1,
                    Version = device.Firmware.FaxFirmwarePort1
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.FaxVersionPort2,
                    Version = device.Firmware.FaxFirmwarePort2
                },
                // Optional Language version 1
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.OptionalLanguage1Version,
                    Version = device.Firmware.OptionalLanguagesFirmware
                },
                // Panel option strings version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.PanelOptionStringsVersion,
                    Version = device.Firmware.PanelDictionaryFirmware
                },
                // Browser version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.BrowserVersion,
                    Version = device.Firmware.BrowserFirmware
                },
                // Color for Copy Table 1 version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ColorCopyTable1Version,
                    Version = device.Firmware.ColorFirmware1
                },
                // Color for Copy Table 2 version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ColorCopyTable2Version,
                    Version = device.Firmware.ColorFirmware2
                },
                // EngineIO version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.EngineIOVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Engineio)
                },
                // ENGINE LSU version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.EngineLSUVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Enginelsu)
                },
                // Engine Fuser version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.EngineFuserVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Enginefuser)
                },
                // Bridge Unit version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.BridgeUnitVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Bridgeunit)
                },
                // Finisher TFM version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.FinisherTFMVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Hangerfinisher)
                },
                // Color Table 1 for Printer version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ColorTable1ForPrinterVersion,
                    Version = device.Firmware.ColorTable1ForCopyFirmware
                },
                // Color Table 2 for Printer version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ColorTable2ForPrinterVersion,
                    Version = device.Firmware.ColorTable2ForCopyFirmware
                },
                // Feeder 500 extension version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Feeder500ExVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Feeder500x2_ex)
                },
                // Feeder 3000 extension version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Feeder3000ExVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Feeder3000_ex)
                },
                // Finisher 4000 Mainframe version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Finisher4000MainVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Fimisher4000main)
                },
                // Finisher 4000 Booklet version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Finisher4000BookletVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Finisher4000booklet)
                },
                // Finisher 4000 Punch version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Finisher4000PunchVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Finisher4000punch)
                },
                // PDF version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.PdfVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Pdf)
                },
                // 2Cassette version
                // 3Cassette version
                // 4Cassette version
                // 5Cassette version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Cassette2Version,
                    Version = device.Firmware.OptionalCassette2Firmware
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Cassette3Version,
                    Version = device.Firmware.OptionalCassette3Firmware
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Cassette4Version,
                    Version = device.Firmware.OptionalCassette4Firmware
                },
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.Cassette5Version,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Cass5)
                },
                // Video CPU version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.VideoCpuVersion,
                    Version = GetVersionFromTable(fwTable, (int)FirmwareTableType.Videocpu)
                },
                // OCR version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.OCRVersion,
                    Version = device.Firmware.OCRFirmware
                },
                // Nic version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.NicVersion,
                    Version = device.Firmware.NicFirmware
                },
                // Fax version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.FaxVersion,
                    Version = device.Firmware.FaxSystemFirmware
                },
                // ECM version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.EcmVersion,
                    Version = device.Firmware.ECMFirmware
                },
                // Product Line Platform version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ProductLinePlatformVersion,
                    Version = device.Firmware.ProductLinePlatform
                },
                // Extension Service Platform version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ExtensionServicePlatformVersion,
                    Version = device.Firmware.ExtensionServicePlatform
                },
                // Common Basic App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.CommonBasicAppVersion,
                    Version = device.Firmware.CommonBasicApp
                },
                // System Setting App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.SystemSettingAppVersion,
                    Version = device.Firmware.SystemSettingApp
                },
                // Maintenace App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.MaintenaceAppVersion,
                    Version = device.Firmware.MaintenaceApp
                },
                // Copy App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.CopyAppVersion,
                    Version = device.Firmware.CopyApp
                },
                // Print App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.PrintAppVersion,
                    Version = device.Firmware.PrintApp
                },
                // Send App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.SendAppVersion,
                    Version = device.Firmware.SendApp
                },
                // Box App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.BoxAppVersion,
                    Version = device.Firmware.BoxApp
                },
                // Fax App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.FaxAppVersion,
                    Version = device.Firmware.FaxApp
                },
                // Web Page App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.WebPageAppVersion,
                    Version = device.Firmware.WebPageApp
                },
                // AUTH App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.AuthenticationAppVersion,
                    Version = device.Firmware.AUTHApp
                },
                // Pane lControl System App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.PanelControlSystemAppVersion,
                    Version = device.Firmware.PanelControlSystemApp
                },
                // Service Cooperation App version
                new VersionInformation
                {
                    VersionInformationType = VersionInformationType.ServiceCooperationAppVersion,
                    Version = device.Firmware.ServiceCooperationApp
                }
            }.Where(vi => !string.IsNullOrWhiteSpace(vi.Version)).ToList();

            // Reached when every candidate was blank. A placeholder MainVersion with an empty
            // version is returned instead of an empty list, so the request always carries at least
            // one version entry.
            if (vInfo.IsNullOrEmpty())
            {
                _logger.LogDebug("ConstructVersionInformation(): VersionInformation doesn't contain any items. Set default value for MAIN version.");
                vInfo = new List<VersionInformation>() {
                    new VersionInformation
                    {
                        VersionInformationType = VersionInformationType.MainVersion,
                        Version = string.Empty
                    }
                };
            }
            return vInfo;
        }

        /// <summary>
        /// Builds the identity block. A missing serial number, MAC address or PnP ID becomes an
        /// empty string. Location, Description, EquipmentId and AssetNumber are copied as they are
        /// and may stay null. PostDeviceProperties later overwrites HostName and Location when
        /// secure mode is on.
        /// </summary>
        private UniqueInformation ConstructUniqueInformation(DeviceRegistrationData device)
        {
            string deviceName;
            // Devices reached by e-mail always send an empty host name, whatever BaseInfo.HostName
            // holds. ConstructNetworkInformation repeats the same rule, so both host-name fields
            // agree; changing one of them alone would make them differ.
            if (device.BaseInfo.GwConnectionType == ConnectionType.EMail)
            {
                deviceName = string.Empty;
            }
            else
            {
                deviceName = device.BaseInfo.HostName ?? string.Empty;
            }
            return new UniqueInformation
            {
                SerialNumber = device.BaseInfo.SerialNumber ?? string.Empty,
                MacAddress = device.BaseInfo.MacAddress ?? string.Empty,  // Can not use "-" for Mac Address
                PnpId = device.BaseInfo.PnpId ?? string.Empty,
                HostName = deviceName, // Must be 'empty' for checking HostName first 6 figure of MAC
                Location = device.BaseInfo.SysLocation,
                Description = device.BaseInfo.Description,
                EquipmentId = device.BaseInfo.EquipmentId,
                AssetNumber = device.BaseInfo.AssetNumber
            };
        }

        /// <summary>
        /// Builds the network section, which is always a list with exactly one NetworkInformation.
        /// Each sub-block (IPv4, IPv6, wireless LAN, Wi-Fi Direct) is added only when its source
        /// object exists, and each missing one is logged at debug level. Nullable booleans become
        /// On, Off or null, so an unknown flag is sent as absent rather than as Off.
        /// </summary>
        private List<NetworkInformation> ConstructNetworkInformation(DeviceRegistrationData device)
        {
            string deviceName;
            if (device.BaseInfo.GwConnectionType == ConnectionType.EMail)
            {
                deviceName = string.Empty;
            }
            else
            {
                deviceName = device.BaseInfo.HostName ?? string.Empty;
            }
            var netInfo = new NetworkInformation
            {
                HostName = deviceName
            };
            // Without NetworkInfo nothing else is filled in, and the single entry carries only the
            // host name chosen above.
            if (device.NetworkInfo != null)
            {
                // The ethernet mode is a direct cast between enums, so each source value is sent
                // as the member with the same number. A null mode stays null.
                netInfo.EtherMode = (EtherModeType?)device.NetworkInfo.EthernetMode;
                if (device.NetworkInfo.IpV4 != null)
                {
                    // Protocol, DHCP and AutoIp follow the tri-state rule: true gives On, false
                    // gives Off, and null leaves the field null. Address, mask, gateway, domain
                    // and DNS strings are copied as they are, nulls included.
                    netInfo.IPV4 = new IPV4
                    {
                        Protocol = device.NetworkInfo.IpV4.IsUsed == null ? null : (device.NetworkInfo.IpV4.IsUsed.Value ? Enum.OnOffType.On : Enum.OnOffType.Off),
                        DHCP = device.NetworkInfo.IpV4.Dhcp == null ? null : (device.NetworkInfo.IpV4.Dhcp.Value ? Enum.OnOffType.On : Enum.OnOffType.Off),
                        AutoIp = device.NetworkInfo.IpV4.AutoIp == null ? null : (device.NetworkInfo.IpV4.AutoIp.Value ? Enum.OnOffType.On : Enum.OnOffType.Off),
                        IPAddress = device.NetworkInfo.IpV4.IpAddress,
                        SubNetMask = device.NetworkInfo.IpV4.SubnetMask,
                        DefaultGateway = device.NetworkInfo.IpV4.DefaultGateway,
                        DomainName = device.NetworkInfo.IpV4.DomainName,
                        PrimaryDNSServer = device.NetworkInfo.IpV4.PrimaryDnsServer,
                        SecondaryDNSServer = device.NetworkInfo.IpV4.SecondaryDnsServer
                    };
                }
                else
                {
                    _logger.LogDebug("ConstructNetworkInformation(): Unable to create IPV4");
                }
                if (device.NetworkInfo.IpV6 != null)
                {
                    // IPv6 uses the same tri-state mapping for Protocol, RA and DHCP. The manual,
                    // link-local, stateless and stateful addresses and their prefix lengths are
                    // copied unchanged.
                    netInfo.IPV6 = new IPV6
                    {
                        Protocol = device.NetworkInfo.IpV6.IsUsed == null ? null : (device.NetworkInfo.IpV6.IsUsed.Value ? Enum.OnOffType.On : Enum.OnOffType.Off),
                        RA = device.NetworkInfo.IpV6.Ra == null ? null : (device.NetworkInfo.IpV6.Ra.Value ? Enum.OnOffType.On : Enum.OnOffType.Off),
                        DHCP = device.NetworkInfo.IpV6.Dhcp == null ? null : (device.NetworkInfo.IpV6.Dhcp.Value ? Enum.OnOffType.On : Enum.OnOffType.Off),
                        ManualIPAddress = device.NetworkInfo.IpV6.ManualIpAddress,
                        ManualIPAddressPrefixLength = device.NetworkInfo.IpV6.ManualIpAddressPrefixLength,
                        LinkLocalIPAddress = device.NetworkInfo.IpV6.LinkLocalIpAddress,
                        StatelessIPAddress = device.NetworkInfo.IpV6.StatelessIpAddress,
                        StatelessIPAddressPrefixLength = device.NetworkInfo.IpV6.StatelessIpAddressPrefixLength,
                        StatefulIPAddress = device.NetworkInfo.IpV6.StatefulIpAddress,
                        StatefulIPAddressPrefixLength = device.NetworkInfo.IpV6.StatefulIpAddressPrefixLength,
                        DefaultGateway = device.NetworkInfo.IpV6.DefaultGateway,
                        DomainName = device.NetworkInfo.IpV6.DomainName,
                        PrimaryDNSServer = device.NetworkInfo.IpV6.PrimaryDnsServer,
                        SecondaryDNSServer = device.NetworkInfo.IpV6.SecondaryDnsServer
                    };
                }
                else
                {
                    _logger.LogDebug("ConstructNetworkInformation(): Unable to create IPV6");
                }
                // A direct enum cast, as for EtherMode; a null interface type stays null.
                netInfo.NetworkInterfaceType = (NetworkInterfaceType?)device.NetworkInfo.NetworkInterfaceType;
                if (device.NetworkInfo.WirelessInfo != null)
                {
                    // The pattern "is bool" matches only when the nullable mode has a value. A
                    // device that reports no wireless mode therefore gets no
                    // WirelessLANInformation at all, not a block set to Off.
                    if (device.NetworkInfo.WirelessInfo.WirelessLanMode is bool)
                    {
                        netInfo.WirelessLANInformation = new WirelessLANInformation
                        {
                            WirelessLANMode = (bool)device.NetworkInfo.WirelessInfo.WirelessLanMode ? Enum.OnOffType.On : Enum.OnOffType.Off
                        };
                        // The connection condition is attached only when status, SSID, security,
                        // channel and RSSI are all present. If any one is missing, the block keeps
                        // only WirelessLANMode. This check is also what lets Channel be cast to
                        // int without meeting a null.
                        if (device.NetworkInfo.WirelessInfo.ConnectionStatus != null && device.NetworkInfo.WirelessInfo.Ssid != null &&
                            device.NetworkInfo.WirelessInfo.Security is WirelessLANSecurity &&
                            device.NetworkInfo.WirelessInfo.Channel != null && device.NetworkInfo.WirelessInfo.Rssi != null)
                        {
                            // ConnectionStatus and Security are direct enum casts, so each value
                            // is sent as the member with the same number. RSSI is copied as it is.
                            netInfo.WirelessLANInformation.WirelessLANCondition = new WirelessLANCondition
                            {
                                ConnectionStatus = (WirelessLANConnectionStatusType)device.NetworkInfo.WirelessInfo.ConnectionStatus,
                                SSID = device.NetworkInfo.WirelessInfo.Ssid,
                                Security = (WirelessLANSecurity)device.NetworkInfo.WirelessInfo.Security,
                                Channel = (int)device.NetworkInfo.WirelessInfo.Channel, // NOTE: int? (nullable) argument was supported in VELVIREL/P but not in PDM GW
                                rssi = device.NetworkInfo.WirelessInfo.Rssi
                            };
                        }
                        else
                        {
                            _logger.LogDebug("ConstructNetworkInformation(): Unable to create WirelessLANCondition");
                        }
                    }
                }
                else
                {
                    _logger.LogDebug("ConstructNetworkInformation(): Unable to create WirelessLANInformation");
                }
                if (device.NetworkInfo.WiFiInfo != null)
                {
                    // Wi-Fi Direct follows the same pattern. The mode alone decides whether the
                    // block exists. The conditions need the device name, SSID, security,
                    // pre-shared key and channel all present.
                    if (device.NetworkInfo.WiFiInfo.WiFiDirectMode is bool)
                    {
                        netInfo.WifiDirectInformation = new WifiDirectInformation
                        {
                            WifiDirectMode = (bool)device.NetworkInfo.WiFiInfo.WiFiDirectMode ? Enum.OnOffType.On : Enum.OnOffType.Off
                        };
                        if (device.NetworkInfo.WiFiInfo.DeviceName != null && device.NetworkInfo.WiFiInfo.Ssid != null &&
                            device.NetworkInfo.WiFiInfo.Security is WifiDirectSecurity && device.NetworkInfo.WiFiInfo.PreSharedKey != null &&
                            device.NetworkInfo.WiFiInfo.Channel != null)
                        {
                            // ConnectedClient is null, not an empty list, when the device reports
                            // no clients. Otherwise each client contributes its MAC address and
                            // device name, in source order.
                            netInfo.WifiDirectInformation.WifiDirectConditions = new WifiDirectConditions
                            {
                                DeviceName = device.NetworkInfo.WiFiInfo.DeviceName,
                                SSID = device.NetworkInfo.WiFiInfo.Ssid,
                                Security = (WifiDirectSecurity)device.NetworkInfo.WiFiInfo.Security,
                                PreSharedKey = device.NetworkInfo.WiFiInfo.PreSharedKey,
                                Channel = (int)device.NetworkInfo.WiFiInfo.Channel, // NOTE: int? (nullable) argument was supported in VELVIREL/P but not in PDM GW
                                ConnectedClient = device.NetworkInfo.WiFiInfo.Clients != null && device.NetworkInfo.WiFiInfo.Clients.Count > 0 ? 
                                    device.NetworkInfo.WiFiInfo.Clients.Select(c => new WifiDirectConnectedClient
                                    {
                                        ClientMACAddress = c.MacAddress,
                                        ClientDeviceName = c.DeviceName
                                    }).ToList() : null
                            };
                        }
                        else
                        {
                            _logger.LogDebug("ConstructNetworkInformation(): Unable to create WifiDirectConditions");
                        }
                    }
                }
                else
                {
                    _logger.LogDebug("ConstructNetworkInformation(): Unable to create WifiDirectInformation");
                }
            }
            else
            {
                _logger.LogDebug("ConstructNetworkInformation(): Unable to fill NetworkInformation");
            }
            // Returned as a one-element list even when nothing beyond the host name could be
            // filled in.
            return new List<NetworkInformation>() { netInfo };
        }

        // Revised ([DeviceNotCapable] > [TdrsDevice] <- New Element in Android Test Tool version1.11).
        // Use default value from older code.
        private DeviceCapability ConstructDeviceCapability(DeviceRegistrationData device)
        {
            // Here a null flag counts as false: a missing duplex or color flag is sent as Off,
            // unlike the tri-state mapping used elsewhere. Print speeds use -1 for unknown, and
            // the color speed reuses PrintSpeed only for color devices. For example, IsColor true
            // with PrintSpeed 30 gives 30 for both speeds. IsColor false or null gives
            // PrintSpeedBW 30 and PrintSpeedColor -1. TdrsDevice alone keeps null for an unknown
            // value.
            return new DeviceCapability
            {
                DuplexSupport = (device.BaseInfo.IsSupportDuplex != null && (bool)device.BaseInfo.IsSupportDuplex) ? Enum.OnOffType.On : Enum.OnOffType.Off,
                ColorSupport = (device.BaseInfo.IsColor != null && (bool)device.BaseInfo.IsColor) ? Enum.OnOffType.On : Enum.OnOffType.Off,
                PrintSpeedBW = (int)(device.BaseInfo.PrintSpeed == null ? -1 : device.BaseInfo.PrintSpeed),
                PrintSpeedColor = (int)(device.BaseInfo.IsColor == null || (!(bool)device.BaseInfo.IsColor) || device.BaseInfo.PrintSpeed == null ? -1 : device.BaseInfo.PrintSpeed),
                TdrsDevice = device.BaseInfo.IsTdrsDevice == null ? null : (device.BaseInfo.IsTdrsDevice.Value ? Enum.OnOffType.On : Enum.OnOffType.Off)
            };
        }

        // sample input: "+09:00 JST"
        private int GetTimeZoneOffset(string deviceTimeZone)
        {
            // Takes the text before the first space and splits it on colons, so "+09:00 JST"
            // yields ["+09", "00"]. Without time-zone text it falls back to the local machine's
            // current UTC offset. The TimeSpan text of that offset carries no sign when
            // non-negative, so "09:00:00" yields ["09", "00", "00"].
            string[] timeArray = !string.IsNullOrWhiteSpace(deviceTimeZone) ?
                deviceTimeZone.Split(' ')[0].Split(':') : TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).ToString().Split(':');
            // Hours and minutes are concatenated and parsed as one integer, giving hours times 100
            // plus minutes. "+09" and "00" give 900, and "-05" and "30" give -530. Text with no
            // colon, or with non-numeric parts, falls through to 0, the same value a zero offset
            // produces.
            if (timeArray.Length > 1 && int.TryParse(timeArray[0] + timeArray[1], out int timeNum))
            {
                return timeNum;
            }
            return 0;
        }

        /// <summary>
        /// Returning null drops the whole unit configuration. This happens when toners are missing,
        /// or, for Jalrovik network devices, when input units are missing.
        /// </summary>
        private UnitConfiguration ConstructUnitConfiguration(DeviceRegistrationData device,
            List<HyPASApplication> hypasApps, List<OptionalFunction> optionalFunctions)
        {
            // Sections are filled in order. Toners are required on both paths, and input units on
            // the detailed path, so an early null return discards everything already built. On the
            // detailed path, most optional sections are left null rather than sent empty when
            // their source is missing or every item fails its filter.
            var unitConf = new UnitConfiguration();
            // Non-Jalrovik brands and devices connected by WS-Discovery or EMail use the simplified
            // path. Only Jalrovik devices on other connection types reach the detailed path below.
            if (device.BaseInfo.BrandName?.ToUpper() != "JALROVIK" ||
                device.BaseInfo.GwConnectionType == ConnectionType.WSDiscovery ||
                device.BaseInfo.GwConnectionType == ConnectionType.EMail)
            {
                // The simplified path sends one placeholder input unit with empty names and
                // requires at least one named toner. Output, scanner, memory, functionality, USB
                // and default-unit sections are never sent for these devices.
                _logger.LogDebug("This is an FMA device use simplified logic");

                // Input Options || Input Information
                unitConf.InputInformation = new List<InputInformation>() { new InputInformation { AbsoluteName = string.Empty, Name = string.Empty } };

                // TonerInformation
                if (!device.Toners.IsNullOrEmpty())
                {
                    // Toners without a name are skipped. The toner type is cast directly to
                    // TonerType, and a missing capacity is sent as 0.
                    unitConf.TonerInformation = device.Toners.Where(toner => !string.IsNullOrWhiteSpace(toner.Name)).Select(toner => new TonerConfiguration
                    {
                        TonerType = (TonerType)toner.Type,
                        Name = toner.Name,
                        MaxCapacity = toner.MaxCapacity ?? 0
                    }).ToList();

                    // If every toner is unnamed, the whole unit configuration is dropped, just as
                    // when the device has no toner list.
                    if (unitConf.TonerInformation.IsNullOrEmpty())
                    {
                        _logger.LogDebug("ConstructUnitConfiguration(): TonerInformation doesn't contain any items");
                        return null;
                    }
                }
                else
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): Unable to create TonerInformation");
                    return null;
                }

                return unitConf;
            }

            // InputInformation
            if (!device.InputOptionUnits.IsNullOrEmpty())
            {
                // An input unit is kept only when both Name and AbsoluteName are non-blank;
                // MaxCapacity is copied as it is, null included. A device whose input units are
                // all incomplete, or that has none, gets no unit configuration at all.
                unitConf.InputInformation = device.InputOptionUnits.Where(input => !string.IsNullOrWhiteSpace(input.Name) && !string.IsNullOrWhiteSpace(input.AbsoluteName)).Select(input => new InputInformation
                {
                    Name = input.Name,
                    AbsoluteName = input.AbsoluteName,
                    MaxCapacity = input.MaxCapacity
                }).ToList();

                if (unitConf.InputInformation.IsNullOrEmpty())
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): InputInformation doesn't contain any items");
                    return null;
                }
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create InputInformation");
                return null;
            }

            // OutputOptionInformation
            if (!device.OutputOptionUnits.IsNullOrEmpty())
            {
                // Output units use the same two-name filter. Unlike input units, an empty result
                // only leaves OutputOptionInformation null instead of dropping the configuration.
                unitConf.OutputOptionInformation = device.OutputOptionUnits.Where(output => !string.IsNullOrWhiteSpace(output.Name) && 
                                                                                            !string.IsNullOrWhiteSpace(output.AbsoluteName)).Select(output =>
                                                                                                    new OutputOptionInformation
                                                                                                    {
                                                                                                            Name = output.Name,
                                                                                                            AbsoluteName = output.AbsoluteName
                                                                                                    }).ToList();

                if (unitConf.OutputOptionInformation.IsNullOrEmpty())
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): OutputOptionInformation doesn't contain any items");
                    unitConf.OutputOptionInformation = null;
                }
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create OutputOptionInformation");
            }

            // TonerInformation
            if (!device.Toners.IsNullOrEmpty())
            {
                // The same toner conversion as on the simplified path, and again required. With no
                // named toner, null is returned, and the input and output sections built above are
                // discarded.
                unitConf.TonerInformation = device.Toners.Where(toner => !string.IsNullOrWhiteSpace(toner.Name)).Select(toner => new TonerConfiguration
                {
                    TonerType = (TonerType)toner.Type,
                    Name = toner.Name,
                    MaxCapacity = toner.MaxCapacity ?? 0
                }).ToList();

                if (unitConf.TonerInformation.IsNullOrEmpty())
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): TonerInformation doesn't contain any items");
                    return null;
                }
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create TonerInformation");
                return null;
            }

            // ScannerInformation
            if (!device.ScannerInfo.IsNullOrEmpty())
            {
                // A scanner needs both names and a MaxCapacity, which is what allows the cast to
                // int. Incomplete scanners are skipped, and an empty result leaves the section
                // null.
                unitConf.ScannerInformation = device.ScannerInfo.Where(scan =>
                    !string.IsNullOrWhiteSpace(scan.Name) && !string.IsNullOrWhiteSpace(scan.AbsoluteName) && scan.MaxCapacity != null).Select(scan => new ScannerInformation
                    {
                        Name = scan.Name,
                        AbsoluteName = scan.AbsoluteName,
                        MaxCapacity = (int)scan.MaxCapacity
                    }).ToList();

                if (unitConf.ScannerInformation.IsNullOrEmpty())
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): ScannerInformation doesn't contain any items");
                    unitConf.ScannerInformation = null;
                }
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create ScannerInformation");
            }

            // MemoryDeviceInformation
            if (device.Memory != null)
            {
                // Builds one candidate per memory type, in a fixed order: total memory, RAM disk,
                // HDD, memory card, USB, SD card, SSD. A candidate exists only when its capacity,
                // used size and write-protect flag are all reported. For example, an HDD with
                // capacity and used size but no write-protect flag is left out. Sizes are cast to
                // int and labelled as megabytes, and the null candidates are removed after the
                // array is built.
                unitConf.MemoryDeviceInformation = new[]
                {
                    device.Memory.TotalMemory == null || device.Memory.TotalMemoryUsedSize == null || device.Memory.TotalMemoryWriteProtect == null ? null :
                    new MemoryDeviceInformation
                    {
                        Type = MemoryDeviceType.TotalMemory,
                        MaxSize = (int)device.Memory.TotalMemory,
                        UsedSize = (int)device.Memory.TotalMemoryUsedSize,
                        Unit = MemoryDeviceUnitType.Megabyte,
                        WriteProtect = (bool)device.Memory.TotalMemoryWriteProtect ? Enum.OnOffType.On : Enum.OnOffType.Off
                    },
                    device.Memory.RamDiskCapacity == null || device.Memory.RamDiskUsedSize == null || device.Memory.RamDiskWriteProtect == null ? null :
                    new MemoryDeviceInformation
                    {
                        Type = MemoryDeviceType.RamDisk,
                        MaxSize = (int)device.Memory.RamDiskCapacity,
                        UsedSize = (int)device.Memory.RamDiskUsedSize,
                        Unit = MemoryDeviceUnitType.Megabyte,
                        WriteProtect = (bool)device.Memory.RamDiskWriteProtect ? Enum.OnOffType.On : Enum.OnOffType.Off
                    },
                    device.Memory.HddCapacity == null || device.Memory.HddUsedSize == null || device.Memory.HddWriteProtect == null ? null :
                    new MemoryDeviceInformation
                    {
                        Type = MemoryDeviceType.Hdd,
                        MaxSize = (int)device.Memory.HddCapacity,
                        UsedSize = (int)device.Memory.HddUsedSize,
                        Unit = MemoryDeviceUnitType.Megabyte,
                        WriteProtect = (bool)device.Memory.HddWriteProtect ? Enum.OnOffType.On : Enum.OnOffType.Off
                    },
                    device.Memory.MemoryCardCapacity == null || device.Memory.MemoryCardUsedSize == null || device.Memory.MemoryCardWriteProtect == null ? null :
                    new MemoryDeviceInformation
                    {
                        Type = MemoryDeviceType.MemoryCard,
                        MaxSize = (int)device.Memory.MemoryCardCapacity,
                        UsedSize = (int)device.Memory.MemoryCardUsedSize,
                        Unit = MemoryDeviceUnitType.Megabyte,
                        WriteProtect = (bool)device.Memory.MemoryCardWriteProtect ? Enum.OnOffType.On : Enum.OnOffType.Off
                    },
                    device.Memory.UsbCapacity == null || device.Memory.UsbUsedSize == null || device.Memory.UsbWriteProtect == null ? null : 
                    new MemoryDeviceInformation
                    {
                        Type = MemoryDeviceType.Usb,
                        MaxSize = (int)device.Memory.UsbCapacity,
                        UsedSize = (int)device.Memory.UsbUsedSize,
                        Unit = MemoryDeviceUnitType.Megabyte,
                        WriteProtect = (bool)device.Memory.UsbWriteProtect ? Enum.OnOffType.On : Enum.OnOffType.Off
                    },
                    device.Memory.SdCardCapacity == null || device.Memory.SdCardUsedSize == null || device.Memory.SdCardWriteProtect == null ? null : 
                    new MemoryDeviceInformation
                    {
                        Type = MemoryDeviceType.SdCard,
                        MaxSize = (int)device.Memory.SdCardCapacity,
                        UsedSize = (int)device.Memory.SdCardUsedSize,
                        Unit = MemoryDeviceUnitType.Megabyte,
                        WriteProtect = (bool)device.Memory.SdCardWriteProtect ? Enum.OnOffType.On : Enum.OnOffType.Off
                    },
                    device.Memory.SsdCapacity == null || device.Memory.SsdUsedSize == null || device.Memory.SsdWriteProtect == null ? null : 
                    new MemoryDeviceInformation
                    {
                        Type = MemoryDeviceType.Ssd,
                        MaxSize = (int)device.Memory.SsdCapacity,
                        UsedSize = (int)device.Memory.SsdUsedSize,
                        Unit = MemoryDeviceUnitType.Megabyte,
                        WriteProtect = (bool)device.Memory.SsdWriteProtect ? Enum.OnOffType.On : Enum.OnOffType.Off
                    }
                }.Where(mi => mi != null).ToList();
                // With no complete memory type, the section is left null rather than sent as an
                // empty list.
                if (unitConf.MemoryDeviceInformation.IsNullOrEmpty())
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): MemoryDeviceInformation doesn't contain any items");
                    unitConf.MemoryDeviceInformation = null;
                }
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create MemoryDeviceInformation");
            }

            // FunctionalityInformation
            var fi = new FunctionalityInformation();

            // OptionKitInformation
            if (!optionalFunctions.IsNullOrEmpty())
            {
                // The type of each optional function is reported through the _optionFunctMapping
                // table; types it does not name are left out. Any status other than Enable is
                // reported as NotAvailable.
                fi.OptionKitInformation = optionalFunctions.Where(of => _optionFunctMapping.ContainsKey(of.Type)).Select(of => new OptionKitInformation
                {
                    OptionKitType = _optionFunctMapping[of.Type],
                    OptionKitStatusType = of.Status == StatusType.Enable ? Enum.OptionKitStatusType.Avaliable : Enum.OptionKitStatusType.NotAvailable
                }).ToList();
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create OptionKitInformation");
            }

            // HYPASApplicationInformation
            if (!hypasApps.IsNullOrEmpty())
            {
                // An application is kept only with a non-blank Name and Id. Status is Enable for
                // an enabled application and Disable for any other status. ProgramType is Flash or
                // JavaScript for those two types and null otherwise. Nullable flags follow the
                // tri-state rule, dates are converted only when present, and LicenseType and
                // ApplicationState are direct casts. A null category list stays null; a list with
                // only unmapped categories becomes empty.
                fi.HYPASApplicationInformation = hypasApps.Where(hyp =>
                    !string.IsNullOrWhiteSpace(hyp.Name) && !string.IsNullOrWhiteSpace(hyp.Id)).Select(hyp => new HYPASApplicationInformation
                    {
                        Name = hyp.Name,
                        ApplicationNumber = hyp.Id,
                        Status = hyp.Status == OBROVIK.Utility.DomainModel.HyPASApplications.HyPASStatus.Enable ?
                        Enum.ApplicationStatusType.Enable : Enum.ApplicationStatusType.Disable,
                        Version = hyp.Version,
                        ProgramType = hyp.Type == OBROVIK.Utility.DomainModel.HyPASApplications.HyPASProgramType.Flash ?
                        Enum.ProgramType.Flash : (hyp.Type == OBROVIK.Utility.DomainModel.HyPASApplications.HyPASProgramType.Javascript ? Enum.ProgramType.JavaScript : (Enum.ProgramType?)null),
                        LicenseType = (LicenseType?)hyp.LicenseType,
                        ActivationKeyRequired = hyp.IsActivationKeyRequired == null ? null : (hyp.IsActivationKeyRequired.Value ?
                        Enum.ActivationKeyRequiredType.True : Enum.ActivationKeyRequiredType.False),
                        TrialLicenseEnabled = hyp.TrialLicenseCanBeEnabled == null ? null : (hyp.TrialLicenseCanBeEnabled.Value ?
                        Enum.TrialLicenseEnabledType.True : Enum.TrialLicenseEnabledType.False),
                        LicensedDate = hyp.LicenseDate == null ? null : ((DateTime)hyp.LicenseDate).ToDateTimeInfo(),
                        RemainingTrialCounts = hyp.RemainingTrialCounts,
                        ExpirationDateTrial = hyp.TrialExpirationDate == null ? null : ((DateTime)hyp.TrialExpirationDate).ToDateTimeInfo(),
                        ApplicationState = (ApplicationStateType?)hyp.StateType,
                        Manufacturer = hyp.Manufacturer,
                        ApplicationCategory = hyp.Category == null ? null : hyp.Category.Where(c => _hyPasCategoryMapping.ContainsKey(c)).Select(c => _hyPasCategoryMapping[c]).ToList()
                    }).ToList();

                // When every application lacked a name or an Id, the section is left null, so it
                // does not count toward sending FunctionalityInformation.
                if (fi.HYPASApplicationInformation.IsNullOrEmpty())
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): HYPASApplicationInformation doesn't contain any items");
                    fi.HYPASApplicationInformation = null;
                }
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create HYPASApplicationInformation");
            }

            // FieryOptionInformation
            if (device.FieryInfo != null && !string.IsNullOrWhiteSpace(device.FieryInfo.Name) && !string.IsNullOrWhiteSpace(device.FieryInfo.AbsoluteName))
            {
                // Both Fiery names must be non-blank; if either is blank, the section is omitted.
                fi.FieryOptionInformation = new FieryOptionInformation
                {
                    Name = device.FieryInfo.Name,
                    AbsoluteName = device.FieryInfo.AbsoluteName
                };
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create FieryOptionInformation");
            }

            // PolicyManagerInformation
            if (!device.SupportedPolicyManagerFunctions.IsNullOrEmpty())
            {
                // Policy manager functions are not filtered. Each value is cast to
                // PolicyManagerFunctionType and sent as the member with the same number.
                fi.PolicyManagerInformation = new PolicyManagerInformation
                {
                    PolicyManagerInformationType = device.SupportedPolicyManagerFunctions.Select(f => (PolicyManagerFunctionType)f).ToList()
                };
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create SupportedPolicyManagerFunctions");
            }

            // EmulationInformation
            if (!device.EmulationInfo.IsNullOrEmpty())
            {
                // An emulation needs only a non-blank name, and EmulationNumber is copied as it
                // is. An empty result leaves the section null.
                fi.EmulationInformation = device.EmulationInfo.Where(ei => !string.IsNullOrWhiteSpace(ei.Name)).Select(ei => new EmulationInformation
                {
                    Name = ei.Name,
                    EmulationNumber = ei.EmulationNumber
                }).ToList();

                if (fi.EmulationInformation.IsNullOrEmpty())
                {
                    _logger.LogDebug("ConstructUnitConfiguration(): EmulationInformation doesn't contain any items");
                    fi.EmulationInformation = null;
                }
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create EmulationInformation");
            }

            // Both BaseInfo values are copied even when null. A non-null value in either one is
            // enough to get the functionality entry sent.
            fi.HyPASEmbededAPIVersion = device.BaseInfo.HyPasApiVersion;
            fi.MAXHyPASApplicationNumber = device.BaseInfo.MaxHyPasApps;

            // OptionSerialNumberInformation
            if (!device.OptionSerialNumberInfo.IsNullOrEmpty())
            {
                // Option serial numbers are not filtered: every item is sent, its type cast to
                // OptionDeviceType and its serial number copied even if blank.
                fi.OptionSerialNumberInformation = device.OptionSerialNumberInfo.Select(sni => new OptionSerialNumberInformation
                {
                    // SDK: KMctlDeviceInfo::KMCTL_DEVINFO_OPTION_SERIAL_NUMBER_TYPE
                    OptionDeviceType = (OptionDeviceType)sni.Type,
                    SerialNumber = sni.SerialNumber
                }).ToList();
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create OptionSerialNumberInformation");
            }

            // RemoteMaintenanceInformation
            if (!device.SupportedRemoteMaintenanceFeatures.IsNullOrEmpty())
            {
                // Remote maintenance features are cast one by one to RemoteMaintenanceFeatureType,
                // without filtering.
                fi.RemoteMaintenanceInformation = new RemoteMaintenanceInformation
                {
                    SupportedFeature = device.SupportedRemoteMaintenanceFeatures.Select(rmf => (RemoteMaintenanceFeatureType)rmf).ToList()
                };
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create RemoteMaintenanceInformation");
            }

            // The mobile application limit is copied onto fi but is not part of the check below.
            // On its own, it never causes FunctionalityInformation to be sent.
            fi.MaxHYPASAppNumberMobile = device.BaseInfo.MaxHyPasAppsForMobile;

            // The functionality entry is sent only when at least one checked member is non-null.
            // OptionKitInformation is not reset to null when it is empty, so any non-empty
            // optionalFunctions list makes this true, even if none of its types were mapped.
            if (fi.OptionKitInformation != null || fi.HYPASApplicationInformation != null ||
                fi.FieryOptionInformation != null || fi.PolicyManagerInformation != null ||
                fi.EmulationInformation != null || fi.HyPASEmbededAPIVersion != null ||
                fi.MAXHyPASApplicationNumber != null || fi.OptionSerialNumberInformation != null ||
                fi.RemoteMaintenanceInformation != null)
            {
                // When sent, FunctionalityInformation is a one-element list holding the combined
                // entry.
                unitConf.FunctionalityInformation = new List<FunctionalityInformation>() { fi };
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create FunctionalityInformation");
            }

            // USBDeviceInformation
            if (!device.UsbDevicesInfo.IsNullOrEmpty())
            {
                // USB device values are cast directly to USBDeviceType, without filtering.
                unitConf.USBDeviceInformation = device.UsbDevicesInfo.Select(usb => (USBDeviceType)usb).ToList();
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create USBDeviceInformation");
            }

            // DefaultUnitInformation
            if (!device.DefaultUnits.IsNullOrEmpty())
            {
                // Default units are copied one to one, with type and serial number unchanged.
                unitConf.DefaultUnitInformation = device.DefaultUnits.Select(unit => new DefaultUnitInformation
                {
                     Type = unit.DefaultUnitType,
                     SerialNumber = unit.SerialNumber
                }).ToList();
            }
            else
            {
                _logger.LogDebug("ConstructUnitConfiguration(): Unable to create DefaultUnitInformation");
            }

            // Reached only with at least one complete input unit and one named toner.
            return unitConf;
        }

        /// <summary>
        /// Returns the table value for fwType, or null when there is no table or no such key. A
        /// null or blank result is then dropped by the filter in ConstructVersionInformation.
        /// </summary>
        private string GetVersionFromTable(Dictionary<int, string> fwTable, int fwType)
        {
            if (fwTable == null || !fwTable.ContainsKey(fwType))
            {
                return null;
            }
            return fwTable[fwType];
        }

        #region Firmware table types

        // Copied from:
        // VELVIREL_Integration_with_PDM_Gateway_API_v1_12/Services/VelvirelIntegrationDeviceService.cs
        private enum FirmwareTableType
        {
            /// <summary>
            /// Members without an explicit value continue from the one before, so Main is 1, Engine
            /// 2, and so on. These numbers are the keys of the JSON firmware table; for example,
            /// Engineio is 28 and Hangerfinisher 32.
            /// </summary>
            Main = 1,
            Engine,
            Panel,
            Scanner,
            Hightvolt,
            Motor,
            Sleep,
            Finisher1000,
            Fimisher3000main,
            Finisher3000sub,
            Mailbox,
            Feeder500x2,
            Feeder3000,
            Duplexdp1,
            Duplexdp2,
            Fax_port1,
            Fax_port2,
            Paneloptionmsg,
            Paneldict,
            Finisher3000booklet,
            Colortable,
            Browser,
            Ksf,
            Colortable2,
            Cass2,
            Cass3,
            Cass4,
            Engineio, //0x1c
            Enginelsu,
            Enginefuser,
            Bridgeunit,
            Hangerfinisher, //0x20
            Copy_colortable1,
            Copy_colortable2,
            Pdf,
            Feeder500x2_ex,
            Feeder3000_ex, //0x25
            A4side,
            Sidemulti,
            Fimisher4000main,
            Finisher4000booklet,
            Finisher4000punch, //0x2a
            /// <summary>
            /// Cass5 is 43. Videocpu is pinned to 45, so no member has the value 44.
            /// </summary>
            Cass5,
            Videocpu = 45,
            Ocr,
            Paneldata, //0x2f
            Duplexdp3,
            Ecm,
            Finisher300inner,
            Feedercommon,
            Finisher1000_3000main, //0x34
            /// <summary>
            /// Pinned to 54 after Finisher1000_3000main at 52, so no member has the value 53, and
            /// OptionalLanguage5 ends the count at 58.
            /// </summary>
            OptionalLanguage1 = 54,
            OptionalLanguage2,
            OptionalLanguage3,
            OptionalLanguage4, //0x39
            OptionalLanguage5 //0x3a
        }

        private enum FirmwareDetailsTableType
        {
            /// <summary>
            /// Numbered consecutively from 1, so PackageVersionInfo is 15 and HomeApplication 17.
            /// </summary>
            ProductLinePlatform = 1,
            ExtensionServicePlatform,
            CommonBasicApplication,
            SystemSettingApplication,
            MaintenanceApplication,
            CopyApplication,
            PrintApplication,
            SendApplication,
            BoxApplication,
            FaxApplication,
            WebPageApplication,
            AuthenticationApplication,
            PanelApplication,
            ServiceCoopApplication,
            PackageVersionInfo, // NOTE: SimplePrint2 in 3rd gen, PackageVersionInfo in 4th gen devices
            ExternalPrintApplication,
            HomeApplication
        }
        #endregion
    }
}
