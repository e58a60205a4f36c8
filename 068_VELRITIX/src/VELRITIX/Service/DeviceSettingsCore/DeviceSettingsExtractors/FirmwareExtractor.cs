/*
 * Builds one DeviceFirmwareExtended record from a dictionary of device property results that have
 * already been fetched, keyed by numeric property id. The id set is exposed through
 * PropertiesToExtract, and ExtractProperties reads results for those ids from the dictionary it
 * receives. Most fields come from controller.TryGetStringProperty, whose bool result sets the
 * field's matching Specified flag. A few fields are derived: a document processor fallback, a
 * joined list of language packs, and JSON copies of two table-valued properties, one of which also
 * fills some feeder and finisher fields. The logger and feature state provider are resolved lazily
 * from the IoC container on first use.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class FirmwareExtractor : ParallelPropertiesExtractor<DeviceFirmwareExtended>
    {
        /// <summary>
        /// Resolved from the container only when .Value is first read, which happens at the start
        /// of ExtractProperties.
        /// </summary>
        private readonly Lazy<ILogger<FirmwareExtractor>> _logger =
           IoC.Instance().GetLazy<ILogger<FirmwareExtractor>>();

        /// <summary>
        /// Not cached as a result: isCore calls GetFeatureState on every access.
        /// </summary>
        private readonly Lazy<IFeatureStateProvider> _featureStateProvider =
            IoC.Instance().GetLazy<IFeatureStateProvider>();


        /// <summary>
        /// Read only once per ExtractProperties call. It is the first operand of the document
        /// processor fallback condition, so it is evaluated before the null check on the string.
        /// </summary>
        private bool isCore => _featureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.Core;


        /// <summary>
        /// Every id that ExtractProperties reads is listed here, including the language packs and
        /// the two table ids 5399 and 5360. Because this is a HashSet, order and repeated entries
        /// have no effect.
        /// </summary>
        private static readonly HashSet<int> _propertyIds = new HashSet<int>
        {
            5014,
            5015,
            5048,
            5049,
            5019,
            5020,
            5311,
            5312,
            //Card reader
            60200,
            60201,
            //HyPAS
            60000,
            5317,
            5315,
            5319,
            5301,
            5300,
            5306,
            5303,
            5304,
            5308,
            5333,
            5302,
            5313,
            5314,
            5307,
            5305,
            5329,
            5330,
            5318,
            5336,
            5337,
            //ECM
            60001,
            //Finisher 300
            60002,
            //Feeder Common
            60003,
            //Finisher 1000/3000	
            60004,
            5321,
            5322,
            5323,
            5309,
            5310,
            5339,
            5340,
            5341,
            5342,
            5343,
            5344,
            5345,
            5346,
            5347,
            5348,
            5349,
            5350,
            5351,
            5352,
            5353,
            5354,
            5355,
            5359,
            5356,
            5358,
            5399,
            5360
        };

        /// <summary>
        /// Returns the same static set to every instance, so a caller that modified it would change
        /// the ids seen by all FirmwareExtractor objects.
        /// </summary>
        public override HashSet<int> PropertiesToExtract => _propertyIds;


        /// <summary>
        /// The controller and ipAddress are handed to the base class. The controller and ip members
        /// used in ExtractProperties come from there.
        /// </summary>
        public FirmwareExtractor(IDeviceController controller, string ipAddress) : base(controller, ipAddress)
        {
        }

        /// <summary>
        /// Works only from hashResult and makes no device requests itself. It fills the record in a
        /// fixed order: plain version strings, the document processor fallback, language packs,
        /// table 5399 and its derived fields, the controller package, app versions, then table
        /// 5360. A fresh record is returned on each call.
        /// </summary>
        public override DeviceFirmwareExtended ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            _logger.Value.LogDebug($"ExtractProperties(). Device IP: {ip} - Start extract firmware.");
            DeviceFirmwareExtended firmware = new DeviceFirmwareExtended();
            // One out variable is reused for every property. Each value must be copied into the
            // record straight after its Try call, before the next call overwrites version.
            string version = null;
            // The returned bool becomes the Specified flag and version becomes the value. Id 5014
            // is read again later for ControllerFirmwarePackage.
            firmware.SystemFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5014, out version, _logger.Value);
            firmware.SystemFirmware = version;
            firmware.EngineFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5015, out version, _logger.Value);
            firmware.EngineFirmware = version;
            firmware.ScannerFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5048, out version, _logger.Value);
            firmware.ScannerFirmware = version;
            firmware.PanelFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5049, out version, _logger.Value);
            firmware.PanelFirmware = version;
            firmware.NicFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5019, out version, _logger.Value);
            firmware.NicFirmware = version;
            // If the port 1 lookup throws, the port 2 lookup is skipped, and both ports keep
            // whatever values the new record starts with. The exception is logged at debug level
            // only, and extraction carries on.
            try
            {
                firmware.FaxFirmwarePort1Specified = controller.TryGetStringProperty(hashResult, 5311, out version, _logger.Value);
                firmware.FaxFirmwarePort1 = version;
                firmware.FaxFirmwarePort2Specified = controller.TryGetStringProperty(hashResult, 5312, out version, _logger.Value);
                firmware.FaxFirmwarePort2 = version;
            }
            catch (Exception e)
            {
                _logger.Value.LogDebug($"ExtractProperties(). Device IP: {ip} - can not get fax 1 or 2. Exception Message: {e.Message}");
            }

            // Same isolation as the fax block: a failure here leaves the remaining card reader
            // fields unset but does not abort the rest of the record.
            try
            {
                firmware.CardReaderFirmwareSpecified =
                    controller.TryGetStringProperty(hashResult, 60200, out version, _logger.Value);
                firmware.CardReaderFirmware = version;
                firmware.CardReaderAppSpecified =
                    controller.TryGetStringProperty(hashResult, 60201, out version, _logger.Value);
                firmware.CardReaderApp = version;
            }
            catch (Exception e)
            {
                _logger.Value.LogDebug($"ExtractProperties(). Device IP: {ip} - cannot get card reader. Exception Message: {e.Message}");
            }


            // Read outside any try block, so an exception from this or any later lookup propagates
            // out of ExtractProperties.
            firmware.HyPasFirmwareSpecified = controller.TryGetStringProperty(hashResult, 60000, out version, _logger.Value);
            firmware.HyPasFirmware = version;


            firmware.BrowserFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5317, out version, _logger.Value);
            firmware.BrowserFirmware = version;
            firmware.FaxSystemFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5020, out version, _logger.Value);
            firmware.FaxSystemFirmware = version;
            firmware.ColorFirmware1Specified = controller.TryGetStringProperty(hashResult, 5315, out version, _logger.Value);
            firmware.ColorFirmware1 = version;
            firmware.ColorFirmware2Specified = controller.TryGetStringProperty(hashResult, 5319, out version, _logger.Value);
            firmware.ColorFirmware2 = version;
            firmware.MotorFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5301, out version, _logger.Value);
            firmware.MotorFirmware = version;
            firmware.HighVoltFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5300, out version, _logger.Value);
            firmware.HighVoltFirmware = version;
            firmware.Mailbox3000FirmwareSpecified = controller.TryGetStringProperty(hashResult, 5306, out version, _logger.Value);
            firmware.Mailbox3000Firmware = version;
            firmware.Finisher1000FirmwareSpecified = controller.TryGetStringProperty(hashResult, 5303, out version, _logger.Value);
            firmware.Finisher1000Firmware = version;
            firmware.Finisher3000MainframeFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5304, out version, _logger.Value);
            firmware.Finisher3000MainframeFirmware = version;
            firmware.Feeder3000FirmwareSpecified = controller.TryGetStringProperty(hashResult, 5308, out version, _logger.Value);
            firmware.Feeder3000Firmware = version;
            firmware.Finisher4000BookletFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5333, out version, _logger.Value);
            firmware.Finisher4000BookletFirmware = version;
            firmware.SleepFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5302, out version, _logger.Value);
            firmware.SleepFirmware = version;
            firmware.PanelOptionalLanguageFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5313, out version, _logger.Value);
            firmware.PanelOptionalLanguageFirmware = version;
            firmware.PanelDictionaryFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5314, out version, _logger.Value);
            firmware.PanelDictionaryFirmware = version;
            firmware.Feeder500FirmwareSpecified = controller.TryGetStringProperty(hashResult, 5307, out version, _logger.Value);
            firmware.Feeder500Firmware = version;
            firmware.Finisher3000MiddleFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5305, out version, _logger.Value);
            firmware.Finisher3000MiddleFirmware = version;
            firmware.ColorTable1ForCopyFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5329, out version, _logger.Value);
            firmware.ColorTable1ForCopyFirmware = version;
            firmware.ColorTable2ForCopyFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5330, out version, _logger.Value);
            firmware.ColorTable2ForCopyFirmware = version;
            firmware.SolutionFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5318, out version, _logger.Value);
            firmware.SolutionFirmware = version;
            firmware.SubPanelFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5336, out version, _logger.Value);
            firmware.SubPanelFirmware = version;
            firmware.OCRFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5337, out version, _logger.Value);
            firmware.OCRFirmware = version;
            firmware.ECMFirmwareSpecified = controller.TryGetStringProperty(hashResult, 60001, out version, _logger.Value);
            firmware.ECMFirmware = version;
            firmware.Finisher300InnerFirmwareSpecified = controller.TryGetStringProperty(hashResult, 60002, out version, _logger.Value);
            firmware.Finisher300InnerFirmware = version;
            firmware.FeederCommonFirmwareSpecified = controller.TryGetStringProperty(hashResult, 60003, out version, _logger.Value);
            firmware.FeederCommonFirmware = version;
            firmware.Finisher10003000MainFirmwareSpecified = controller.TryGetStringProperty(hashResult, 60004, out version, _logger.Value);
            firmware.Finisher10003000MainFirmware = version;
            firmware.OptionalCassette2FirmwareSpecified = controller.TryGetStringProperty(hashResult, 5321, out version, _logger.Value);
            firmware.OptionalCassette2Firmware = version;
            firmware.OptionalCassette3FirmwareSpecified = controller.TryGetStringProperty(hashResult, 5322, out version, _logger.Value);
            firmware.OptionalCassette3Firmware = version;
            firmware.OptionalCassette4FirmwareSpecified = controller.TryGetStringProperty(hashResult, 5323, out version, _logger.Value);
            firmware.OptionalCassette4Firmware = version;
            firmware.DocumentProcessorFirmwareSpecified = controller.TryGetStringProperty(hashResult, 5309, out version, _logger.Value);
            firmware.DocumentProcessorFirmware = version;
            firmware.DuplexDocumentProcessorSpecified = controller.TryGetStringProperty(hashResult, 5310, out version, _logger.Value);
            firmware.DuplexDocumentProcessor = version;

            // Outside the Core feature set, an empty single-sided value is replaced by the duplex
            // one. For example, if DocumentProcessorFirmware is "" and DuplexDocumentProcessor is
            // "X1", the result is "X1" with Specified true. Specified is forced true even when the
            // duplex value is itself null or empty.
            if (!isCore && string.IsNullOrEmpty(firmware.DocumentProcessorFirmware))
            {
                firmware.DocumentProcessorFirmware = firmware.DuplexDocumentProcessor;
                firmware.DocumentProcessorFirmwareSpecified = true;
            }
      
            // Starting from an empty string lets the appends below and the later Length check work
            // without null handling.
            firmware.OptionalLanguagesFirmware = string.Empty;
            // These use GetStringProperty rather than the Try form, so individual packs get no
            // Specified flag. Only the combined field gets one.
            string languagePack1 = controller.GetStringProperty(hashResult, 5339);
            string languagePack2 = controller.GetStringProperty(hashResult, 5340);
            string languagePack3 = controller.GetStringProperty(hashResult, 5341);
            string languagePack4 = controller.GetStringProperty(hashResult, 5342);
            string languagePack5 = controller.GetStringProperty(hashResult, 5343);
            // Each non-empty pack is appended with a trailing ';'. For example, the packs "A",
            // null, "B", "", "C" give "A;B;C;", which is trimmed below to "A;B;C".
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(languagePack1) ? "" : languagePack1 + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(languagePack2) ? "" : languagePack2 + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(languagePack3) ? "" : languagePack3 + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(languagePack4) ? "" : languagePack4 + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(languagePack5) ? "" : languagePack5 + ";";

            // When all five packs are null or empty, the field stays "" and
            // OptionalLanguagesFirmwareSpecified is left untouched.
            if (firmware.OptionalLanguagesFirmware.Length != 0)
            {
                // TrimEnd strips every trailing ';', including any that the last pack itself ended
                // with.
                firmware.OptionalLanguagesFirmware = firmware.OptionalLanguagesFirmware.TrimEnd(';');
                firmware.OptionalLanguagesFirmwareSpecified = true;
            }

            // Declared outside the lookup so that the block below can read entries from it. It
            // stays null unless the result exists, is not null, passes both error checks and holds
            // a Dictionary<int, string>.
            Dictionary<int, string> fwTable = null;
            if (hashResult.ContainsKey(5399))
            {
                RequestResult fwTableResult = hashResult[5399];
                if (fwTableResult != null)
                {
                    // A result with error code 8002, or one that reports isError, is ignored, so
                    // neither table field is set.
                    if (!8002.Equals(fwTableResult.getError()) && !fwTableResult.isError())
                    {
                        // The as cast yields null for any other value type, and in that case the
                        // result is skipped rather than failing.
                        fwTable = fwTableResult.getValue() as Dictionary<int, string>;
                        if (fwTable != null)
                        {
                            // Newtonsoft writes the int keys as JSON object property names. For
                            // example, {36:"A"} becomes {"36":"A"}.
                            firmware.FirmwareFromTable = JsonConvert.SerializeObject(fwTable);
                            firmware.FirmwareFromTableSpecified = true;
                        }
                    }
                }
            }

            if (fwTable != null)
            {
                // Order matters here. Entry 36 is used only when it is non-empty, but entry 12 is
                // checked afterwards and overwrites it whenever the key is present, even if its
                // value is empty. For example, {36:"A", 12:""} leaves Feeder500ExFirmware as ""
                // with Specified true.
                if (fwTable.ContainsKey(36) && !string.IsNullOrEmpty(fwTable[36]))
                {
                    firmware.Feeder500ExFirmware = fwTable[36];
                    firmware.Feeder500ExFirmwareSpecified = true;
                }
                if (fwTable.ContainsKey(12))
                {
                    firmware.Feeder500ExFirmware = fwTable[12];
                    firmware.Feeder500ExFirmwareSpecified = true;
                }
                // Entry 52 is copied without an emptiness check, so an empty string is still
                // marked as Specified.
                if (fwTable.ContainsKey(52))
                {
                    firmware.DocumentFinisherFirmware = fwTable[52];
                    firmware.DocumentFinisherFirmwareSpecified = true;
                }
            }

            // Reads the same id 5014 as SystemFirmware, but through GetStringProperty, and sets no
            // Specified flag.
            firmware.ControllerFirmwarePackage =
                    controller.GetStringProperty(hashResult, 5014);

            // App and platform versions reuse the same version variable, so each assignment must
            // stay directly after its own Try call.
            firmware.ProductLinePlatformSpecified = controller.TryGetStringProperty(hashResult, 5344, out version, _logger.Value);
            firmware.ProductLinePlatform = version;
            firmware.ExtensionServicePlatformSpecified = controller.TryGetStringProperty(hashResult, 5345, out version, _logger.Value);
            firmware.ExtensionServicePlatform = version;
            firmware.CommonBasicAppSpecified = controller.TryGetStringProperty(hashResult, 5346, out version, _logger.Value);
            firmware.CommonBasicApp = version;
            firmware.SystemSettingAppSpecified = controller.TryGetStringProperty(hashResult, 5347, out version, _logger.Value);
            firmware.SystemSettingApp = version;
            firmware.MaintenaceAppSpecified = controller.TryGetStringProperty(hashResult, 5348, out version, _logger.Value);
            firmware.MaintenaceApp = version;
            firmware.CopyAppSpecified = controller.TryGetStringProperty(hashResult, 5349, out version, _logger.Value);
            firmware.CopyApp = version;
            firmware.PrintAppSpecified = controller.TryGetStringProperty(hashResult, 5350, out version, _logger.Value);
            firmware.PrintApp = version;
            firmware.SendAppSpecified = controller.TryGetStringProperty(hashResult, 5351, out version, _logger.Value);
            firmware.SendApp = version;
            firmware.BoxAppSpecified = controller.TryGetStringProperty(hashResult, 5352, out version, _logger.Value);
            firmware.BoxApp = version;
            firmware.FaxAppSpecified = controller.TryGetStringProperty(hashResult, 5353, out version, _logger.Value);
            firmware.FaxApp = version;
            firmware.WebPageAppSpecified = controller.TryGetStringProperty(hashResult, 5354, out version, _logger.Value);
            firmware.WebPageApp = version;
            firmware.AUTHAppSpecified = controller.TryGetStringProperty(hashResult, 5355, out version, _logger.Value);
            firmware.AUTHApp = version;
            firmware.PanelControlSystemAppSpecified = controller.TryGetStringProperty(hashResult, 5359, out version, _logger.Value);
            firmware.PanelControlSystemApp = version;
            firmware.ServiceCooperationAppSpecified = controller.TryGetStringProperty(hashResult, 5356, out version, _logger.Value);
            firmware.ServiceCooperationApp = version;
            firmware.PackageVersionInfoSpecified = controller.TryGetStringProperty(hashResult, 5358, out version, _logger.Value);
            firmware.PackageVersionInfo = version;

            // Validated in the same way as table 5399, but this table is only stored as JSON and
            // no individual fields are taken from it.
            if (hashResult.ContainsKey(5360))
            {
                RequestResult fwPackageTableResult = hashResult[5360];
                if (fwPackageTableResult != null)
                {
                    if (!8002.Equals(fwPackageTableResult.getError()) && !fwPackageTableResult.isError())
                    {
                        Dictionary<int, string> fwPackageTable = fwPackageTableResult.getValue() as Dictionary<int, string>;
                        if (fwPackageTable != null)
                        {
                            firmware.FirmwareDetailsFromTable = JsonConvert.SerializeObject(fwPackageTable);
                            firmware.FirmwareDetailsFromTableSpecified = true;
                        }
                    }
                }
            }

            _logger.Value.LogDebug($"ExtractProperties(). Device IP: {ip} - Finished extract firmware.");
            return firmware;
        }
    }
}
