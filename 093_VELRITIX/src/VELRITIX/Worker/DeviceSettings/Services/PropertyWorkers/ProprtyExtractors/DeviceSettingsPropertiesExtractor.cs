/*
 * Wraps one device controller, built from the adaptor params, and maps each named device state to
 * a fixed property id read through that controller. Reads take one of a few shapes: RequestResult,
 * text, a boolean compared against "On", integer, or vector list. The typed getters differ mostly
 * in how an unreadable property is reported: null, empty text, false, 0 or an ErrorResult. A few
 * methods combine or post-process reads, such as the HDD/SSD sizes, the maintenance-kit values
 * checked for all zeros, and the registered image names gathered into a dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors
{
    /// <summary>
    /// Reads the device states that decide which settings a device offers (installed options,
    /// enabled protocols, fax lines, tray lists ...) through the device's controller. Every read
    /// goes to the device; a property that cannot be read gives null (or an ErrorResult from the
    /// Get...Result methods).
    /// </summary>
    public class DeviceSettingsPropertiesExtractor
    {
        /// <summary>
        /// Passed to the controller's boolean read as the text that counts as true.
        /// </summary>
        private const string OnValue = "On";

        // Ids fixed by the operators of the device controller.
        private const int ErPModeProperty = 5184;
        private const int SleepLevelProperty = 0x140b;
        private const int CustomMediaSizeUnitProperty = 5411;
        private const int InputMediaTypeMatrixProperty = 5423;
        private const int ScanInputDescriptionProperty = 6125;
        private const int AuthenticationModeProperty = 6700;
        private const int HomeFunctionsProperty = 30300;
        private const int ExternalAddressBookProperty = 30800;

        // Ids fixed by the grid ids of the settings (the grid cells are id * 100 + n).
        private const int FaxLineProperty = 6151;
        private const int LocalFaxNumberProperty = 6153;
        private const int LocalFaxNameProperty = 6154;
        private const int FaxOutputStackProperty = 6172;
        private const int LocalFaxSubnameProperty = 6219;
        private const int NumberDisplayProperty = 6234;
        private const int TxStartSpeedProperty = 6235;
        private const int RxStartSpeedProperty = 6236;
        private const int EcmTxProperty = 6237;
        private const int EcmRxProperty = 6238;

        // No caller fixes the ids below (0x7A80 on).
        private const int FIPS1403SupportedProperty = 0x7A80;
        private const int KerberosNetworkAuthProperty = 0x7A81;
        private const int SupportedCassetteMediaTypesProperty = 0x7A82;
        private const int XRangeMinPerTrayProperty = 0x7A83;
        private const int XRangeMaxPerTrayProperty = 0x7A84;
        private const int YRangeMinPerTrayProperty = 0x7A85;
        private const int YRangeMaxPerTrayProperty = 0x7A86;
        private const int InputModelNameProperty = 0x7A87;
        private const int CustomPaperSizeProperty = 0x7A88;
        private const int FaxServerModeProperty = 0x7A89;
        private const int IFaxActivatedProperty = 0x7A8A;
        private const int UniversalPrintSupportedProperty = 0x7A8B;
        private const int IPv4DNSOverTLSWiredProperty = 0x7A8C;
        private const int IPv4DNSOverTLSWirelessProperty = 0x7A8D;
        private const int IPv6DNSOverTLSWiredProperty = 0x7A8E;
        private const int IPv6DNSOverTLSWirelessProperty = 0x7A8F;
        private const int WiFiCardAttachedProperty = 0x7A90;
        private const int WiFiCardDualBandProperty = 0x7A91;
        private const int FaxboardInstalledProperty = 0x7A92;
        private const int OCRFirmwareInstalledProperty = 0x7A93;
        private const int WifiDirectEnabledProperty = 0x7A94;
        private const int MessageBoardProperty = 0x7A95;
        private const int FieryAvailableProperty = 0x7A96;
        private const int CardReaderAttachedProperty = 0x7A97;
        private const int USBHostProperty = 0x7A98;
        private const int DocProcessorInstalledProperty = 0x7A99;
        private const int AppListProperty = 0x7A9A;
        private const int FaxMemoryRxProperty = 0x7A9B;
        private const int CloudAgentModeProperty = 0x7A9C;
        private const int DataSanitizationProperty = 0x7A9D;
        private const int RemotePanelProperty = 0x7A9E;
        private const int FinisherAttachedProperty = 0x7A9F;
        private const int FaxOutputDestinationsProperty = 0x7AA0;
        private const int FaxBasicEncryptionKeyProperty = 0x7AA1;
        private const int FaxMaxPermitProperty = 0x7AA2;
        private const int FaxMaxRejectProperty = 0x7AA3;
        private const int OAuth2SupportedProperty = 0x7AA4;
        private const int RestProtocolProperty = 0x7AA5;
        private const int RestOverTLSProtocolProperty = 0x7AA6;
        private const int ThinPrintProperty = 0x7AA7;
        private const int SMIMEEnabledProperty = 0x7AA8;
        private const int MKPresetValuesProperty = 0x7AA9;
        private const int InputTrayNamesProperty = 0x7AAA;
        private const int MaxGroupSettingsProperty = 0x7AAB;
        private const int InputMaxCapacityProperty = 0x7AAC;
        private const int InputPaperSizeProperty = 0x7AAD;
        private const int InputPaperSizeNewProperty = 0x7AAE;
        private const int DataSecurityKitProperty = 0x7AAF;
        private const int SNMPv3AuthAndPrivacyPasswordProperty = 0x7AB0;
        private const int SupportedDefaultOutputTypesProperty = 0x7AB1;
        private const int OptionInterfaceWiredProperty = 0x7AB2;
        private const int OptionInterfaceWirelessProperty = 0x7AB3;

        /// <summary>
        /// The only state; every getter reads through this controller.
        /// </summary>
        private readonly IDeviceController controller;

        public DeviceSettingsPropertiesExtractor(DeviceAdaptorParams adaptorParams)
        {
            // Created once per extractor from the adaptor params.
            this.controller = DeviceController.GetController(adaptorParams);
        }

        #region Generic reads

        /// <summary>
        /// The result the device gives for the property; an ErrorResult (not supported) when the
        /// controller gives no result.
        /// </summary>
        public RequestResult GetRequestResult(int propertyId)
        {
            // Any object that is not a RequestResult also becomes the not-supported error, so this
            // method never returns null.
            return this.controller.GetProperty(propertyId) as RequestResult
                ?? new ErrorResult((int)OperatorResponce.NOT_SUPPORTED);
        }

        /// <summary>True when the device reads the property without error.</summary>
        public bool GetPropertyAvailability(int propertyId)
        {
            RequestResult result = this.GetRequestResult(propertyId);
            // An ErrorResult counts as unavailable whatever IsSuccess returns; both checks must
            // pass.
            return result.IsSuccess() && !(result is ErrorResult);
        }

        /// <summary>The text of the property; empty when it cannot be read.</summary>
        public string GetStringValue(int propertyId)
        {
            // Null becomes empty text, so callers cannot tell an unreadable property from one that
            // reads empty.
            return this.controller.GetStringProperty(propertyId) ?? string.Empty;
        }

        /// <summary>True when the property reads "On".</summary>
        public bool? GetBoolProperty(int propertyId)
        {
            // The controller's result is returned unchanged, including any null.
            return this.controller.GetBoolProperty(propertyId, OnValue);
        }

        /// <summary>
        /// The caller's logger is passed on; several list reads further down pass null instead.
        /// </summary>
        public ArrayList GetArrayListValue(int propertyId, ILogger logger)
        {
            return this.controller.GetVectorValue(propertyId, logger);
        }

        /// <summary>The certificate verification capability the device reports for the property.</summary>
        public RequestResult GetCertVerificationCapabilityProp(int propertyId)
        {
            // Same read as GetRequestResult, kept under its own name for certificate callers.
            return this.GetRequestResult(propertyId);
        }

        #endregion

        #region Installed options and storage

        /// <summary>A hard disk or SSD with a capacity; null when neither size can be read.</summary>
        public bool? GetInstalledHDDStatus()
        {
            // Both sizes are always read, even when the first one is already positive.
            int? hdd = this.controller.GetIntegerProperty(GatewayDeviceProperty.MEMORY_HDD_TOTAL_SIZE);
            int? ssd = this.controller.GetIntegerProperty(GatewayDeviceProperty.MEMORY_SSD_TOTAL_SIZE);
            // Null only when neither size can be read; one readable size is enough for an answer.
            if (hdd == null && ssd == null)
            {
                return null;
            }

            // Lifted comparisons with null give false: HDD null with SSD 500 gives true, while HDD
            // 0 with SSD null gives false.
            return hdd > 0 || ssd > 0;
        }

        public bool? GetRAMDiskAvailability()
        {
            // ToAvailability keeps null as null and turns a size of 0 or less into false.
            return ToAvailability(this.controller.GetIntegerProperty(GatewayDeviceProperty.MEMORY_RAMDISK_TOTAL_SIZE));
        }

        public bool? GetSDCardAvailability()
        {
            return ToAvailability(this.controller.GetIntegerProperty(GatewayDeviceProperty.MEMORY_SDCARD_TOTAL_SIZE));
        }

        /// <summary>
        /// Installed-option reads below all use the "On" comparison and pass null through.
        /// </summary>
        public bool? GetInstalledFaxboardStatus() => this.GetBoolProperty(FaxboardInstalledProperty);

        public bool? GetInstalledDocProcessorStatus() => this.GetBoolProperty(DocProcessorInstalledProperty);

        public bool? GetAttachedWiFiCardStatus() => this.GetBoolProperty(WiFiCardAttachedProperty);

        public bool? GetAttachedWiFiCardDualBandStatus() => this.GetBoolProperty(WiFiCardDualBandProperty);

        public bool? GetAttachedCardReaderStatus() => this.GetBoolProperty(CardReaderAttachedProperty);

        public bool? GetAttachedOptionInterfaceWiredInstalled() => this.GetBoolProperty(OptionInterfaceWiredProperty);

        public bool? GetAttachedOptionInterfaceWirelessInstalled() => this.GetBoolProperty(OptionInterfaceWirelessProperty);

        public bool? GetIsOCRFirmwareInstalled() => this.GetBoolProperty(OCRFirmwareInstalledProperty);

        /// <summary>Not null only when the device reports a Fiery controller.</summary>
        public bool? GetFieryAvailability() => this.GetBoolProperty(FieryAvailableProperty);

        /// <summary>Whether the data security kit is on; false when it cannot be read.</summary>
        public bool? GetDataSecurityKitStatus() => this.GetBoolProperty(DataSecurityKitProperty) ?? false;

        /// <summary>
        /// Raw text, so an unreadable property gives null here rather than the empty text
        /// GetStringValue gives.
        /// </summary>
        public string GetFinisherAttachedStatusValue() => this.controller.GetStringProperty(FinisherAttachedProperty);

        #endregion

        #region Modes and protocols

        public bool? GetFIPS1403Supported() => this.GetBoolProperty(FIPS1403SupportedProperty);

        public bool? GetKerberosNetworkAuth(ILogger logger)
        {
            bool? value = this.GetBoolProperty(KerberosNetworkAuthProperty);
            // A null value appears as empty text in the interpolated log line.
            logger?.LogDebug($"GetKerberosNetworkAuth(): {value}");
            return value;
        }

        public string GetAuthenticationMode() => this.controller.GetStringProperty(AuthenticationModeProperty);

        public string GetFaxServerMode() => this.controller.GetStringProperty(FaxServerModeProperty);

        public string GetMessageBoardValue() => this.controller.GetStringProperty(MessageBoardProperty);

        /// <summary>The sleep level text (e.g. "Energy saver"); empty when it cannot be read.</summary>
        public string GetSleepLevelValue() => this.GetStringValue(SleepLevelProperty);

        public bool? GetErPModeStatus() => this.GetBoolProperty(ErPModeProperty);

        public bool? GetUSBHostStatus() => this.GetBoolProperty(USBHostProperty);

        public bool? GetIsIFaxActivated() => this.GetBoolProperty(IFaxActivatedProperty);

        public bool? GetIsUniversalPrintSupported() => this.GetBoolProperty(UniversalPrintSupportedProperty);

        public bool? GetIPv4DNSOverTLSWiredStatus() => this.GetBoolProperty(IPv4DNSOverTLSWiredProperty);

        public bool? GetIPv4DNSOverTLSWirelessStatus() => this.GetBoolProperty(IPv4DNSOverTLSWirelessProperty);

        public bool? GetIPv6DNSOverTLSWiredStatus() => this.GetBoolProperty(IPv6DNSOverTLSWiredProperty);

        public bool? GetIPv6DNSOverTLSWirelessStatus() => this.GetBoolProperty(IPv6DNSOverTLSWirelessProperty);

        public bool? GetIsWifiDirectEnabled() => this.GetBoolProperty(WifiDirectEnabledProperty);

        public bool? GetCloudAgentMode() => this.GetBoolProperty(CloudAgentModeProperty);

        public bool? GetDataSanitizationStatus() => this.GetBoolProperty(DataSanitizationProperty);

        public bool? GetRemotePanelStatus() => this.GetBoolProperty(RemotePanelProperty);

        public bool? GetIsOAuth2Supported() => this.GetBoolProperty(OAuth2SupportedProperty);

        public bool? GetRestProtocolStatus() => this.GetBoolProperty(RestProtocolProperty);

        public bool? GetRestOverTLSProtocolStatus() => this.GetBoolProperty(RestOverTLSProtocolProperty);

        public bool? GetThinPrintStatus() => this.GetBoolProperty(ThinPrintProperty);

        public bool? GetIsSMIMEEnabled() => this.GetBoolProperty(SMIMEEnabledProperty);

        public bool? GetIsSNMPv3AuthAndPrivacyPasswordSupported() => this.GetBoolProperty(SNMPv3AuthAndPrivacyPasswordProperty);

        /// <summary>
        /// True when every maintenance-kit preset value the device reports is 0; null when they
        /// cannot be read.
        /// </summary>
        public bool? GetIsMKPresetValuesZero(ILogger logger)
        {
            // A null list means the presets cannot be read, which is reported as null rather than
            // false.
            ArrayList values = this.controller.GetVectorValue(MKPresetValuesProperty, logger);
            if (values == null)
            {
                return null;
            }

            // An empty list never enters the loop and so gives true.
            foreach (object value in values)
            {
                // An entry that is null or not integer text counts as non-zero: ["0","0"] gives
                // true, while ["0","5"] and ["0","x"] give false.
                if (!int.TryParse(value?.ToString(), out int number) || number != 0)
                {
                    return false;
                }
            }

            return true;
        }

        public DeviceGeneration GetDeviceGeneration(string modelName, ILogger logger)
        {
            // The model name goes to the controller together with the logger.
            return this.controller.GetDeviceGeneration(modelName, logger);
        }

        /// <summary>Null when the generation is unknown.</summary>
        public bool? GetIsDeviceGenerationGDI3(string modelName, ILogger logger)
        {
            DeviceGeneration generation = this.GetDeviceGeneration(modelName, logger);
            // Unknown gives null, Gdi3 gives true, and any other known generation gives false.
            return generation == DeviceGeneration.Unknown ? null : generation == DeviceGeneration.Gdi3;
        }

        public ArrayList GetDeviceSupportedLanguage(ILogger logger)
        {
            // Uses an id from the PropertyID enum, cast to int, rather than one of this class's
            // constants.
            return this.controller.GetVectorValue((int)PropertyID.PROP_SUPPORTEDLANGUAGE, logger);
        }

        public ArrayList GetAppList(ILogger logger) => this.controller.GetVectorValue(AppListProperty, logger);

        /// <summary>
        /// Read with a null logger, so nothing from this read reaches a caller's log.
        /// </summary>
        public ArrayList GetSupportedDefaultOutputTypes() => this.controller.GetVectorValue(SupportedDefaultOutputTypesProperty, null);

        /// <summary>The registered image names by image id; images that cannot be read are left out.</summary>
        public IDictionary<int, string> GetRegisteredImages()
        {
            var images = new Dictionary<int, string>();
            // Only the table's values are used as ids, and each one is a separate device read.
            foreach (int imageId in DevicePropertyList._detectSensitivityRegisteredImageProperties.Values)
            {
                string name = this.controller.GetStringProperty(imageId);
                // Unreadable images are skipped, but an empty name is kept.
                if (name != null)
                {
                    // Indexer assignment, so a repeated id overwrites its earlier entry instead of
                    // throwing.
                    images[imageId] = name;
                }
            }

            return images;
        }

        public FunctionalityItemCollection GetHomeFunctionNames()
        {
            RequestResult result = this.GetRequestResult(HomeFunctionsProperty);
            // An ErrorResult gives null, and so does a value that is not a
            // FunctionalityItemCollection.
            return result is ErrorResult ? null : result.getValue() as FunctionalityItemCollection;
        }

        /// <summary>
        /// Returned raw; the caller must check for ErrorResult itself.
        /// </summary>
        public RequestResult GetExternalAddressBook() => this.GetRequestResult(ExternalAddressBookProperty);

        /// <summary>The number of groups the device allows; 0 when it cannot be read.</summary>
        public int GetMaxGroupSettings() => this.controller.GetIntegerProperty(MaxGroupSettingsProperty) ?? 0;

        #endregion

        #region Fax

        /// <summary>
        /// Each fax grid read below returns the raw RequestResult, so an unsupported id comes back
        /// as the not-supported ErrorResult.
        /// </summary>
        public RequestResult GetFaxLineResult() => this.GetRequestResult(FaxLineProperty);

        public RequestResult GetLocalFaxNumberResult() => this.GetRequestResult(LocalFaxNumberProperty);

        public RequestResult GetLocalFaxNameResult() => this.GetRequestResult(LocalFaxNameProperty);

        public RequestResult GetLocalFaxSubnameResult() => this.GetRequestResult(LocalFaxSubnameProperty);

        public RequestResult GetNumberDisplayResult() => this.GetRequestResult(NumberDisplayProperty);

        public RequestResult GetTxStartSpeedResult() => this.GetRequestResult(TxStartSpeedProperty);

        public RequestResult GetRxStartSpeedResult() => this.GetRequestResult(RxStartSpeedProperty);

        public RequestResult GetEcmTxResult() => this.GetRequestResult(EcmTxProperty);

        public RequestResult GetEcmRxResult() => this.GetRequestResult(EcmRxProperty);

        public RequestResult GetFaxOutputStackResult() => this.GetRequestResult(FaxOutputStackProperty);

        /// <summary>
        /// A list read that passes the caller's logger on.
        /// </summary>
        public ArrayList GetFaxOutputDestinationList(ILogger logger) => this.controller.GetVectorValue(FaxOutputDestinationsProperty, logger);

        /// <summary>Whether fax memory reception is on; false when it cannot be read.</summary>
        public bool GetFaxMemoryRxStatus() => this.GetBoolProperty(FaxMemoryRxProperty) == true;

        /// <summary>
        /// Nullable, unlike GetFaxMemoryRxStatus, so an unreadable property stays distinguishable
        /// here.
        /// </summary>
        public bool? GetIsFaxBasicEncryptionKeySupported() => this.GetBoolProperty(FaxBasicEncryptionKeyProperty);

        /// <summary>The permit limits: the number of permitted numbers, then of permitted domains.</summary>
        public ArrayList GetFaxMaxPermitParam(ILogger logger) => this.controller.GetVectorValue(FaxMaxPermitProperty, logger);

        /// <summary>
        /// Read like GetFaxMaxPermitParam, but from the reject id.
        /// </summary>
        public ArrayList GetFaxMaxRejectParam(ILogger logger) => this.controller.GetVectorValue(FaxMaxRejectProperty, logger);

        #endregion

        #region Paper and trays

        /// <summary>
        /// Raw unit text; null when unreadable.
        /// </summary>
        public string GetUnitOfMeasurement() => this.controller.GetStringProperty(CustomMediaSizeUnitProperty);

        /// <summary>
        /// The tray list reads below pass a null logger, except the capacity and paper-size reads.
        /// </summary>
        public ArrayList GetSupportedCassetteMediaTypes() => this.controller.GetVectorValue(SupportedCassetteMediaTypesProperty, null);

        public ArrayList GetInputTrayMediaMatrix() => this.controller.GetVectorValue(InputMediaTypeMatrixProperty, null);

        /// <summary>
        /// The four range lists are read independently, so their lengths are not matched against
        /// each other here.
        /// </summary>
        public ArrayList GetXRangeMinPerTray() => this.controller.GetVectorValue(XRangeMinPerTrayProperty, null);

        public ArrayList GetXRangeMaxPerTray() => this.controller.GetVectorValue(XRangeMaxPerTrayProperty, null);

        public ArrayList GetYRangeMinPerTray() => this.controller.GetVectorValue(YRangeMinPerTrayProperty, null);

        public ArrayList GetYRangeMaxPerTray() => this.controller.GetVectorValue(YRangeMaxPerTrayProperty, null);

        public ArrayList GetInputModelName() => this.controller.GetVectorValue(InputModelNameProperty, null);

        public ArrayList GetScanOrigDesc() => this.controller.GetVectorValue(ScanInputDescriptionProperty, null);

        public ArrayList GetInputTrayNames() => this.controller.GetVectorValue(InputTrayNamesProperty, null);

        public ArrayList GetInputMaxCapacity(ILogger logger) => this.controller.GetVectorValue(InputMaxCapacityProperty, logger);

        /// <summary>
        /// The old and new paper-size ids are separate reads; neither falls back to the other.
        /// </summary>
        public ArrayList GetInputPaperSize(ILogger logger) => this.controller.GetVectorValue(InputPaperSizeProperty, logger);

        public ArrayList GetInputPaperSizeNew(ILogger logger) => this.controller.GetVectorValue(InputPaperSizeNewProperty, logger);

        public CustomPaperOriginalSetting GetCustomPaperSizeValues()
        {
            RequestResult result = this.GetRequestResult(CustomPaperSizeProperty);
            // Same pattern as GetHomeFunctionNames: an ErrorResult or a value of another type
            // gives null.
            return result is ErrorResult ? null : result.getValue() as CustomPaperOriginalSetting;
        }

        #endregion

        /// <summary>
        /// Shared by the RAM-disk and SD-card checks: null gives null, 0 gives false and 512 gives
        /// true.
        /// </summary>
        private static bool? ToAvailability(int? size)
        {
            return size == null ? null : size > 0;
        }
    }
}
