/*
 * Turns the polled results of one device's capability properties into a single
 * DeviceCapabilityExtended object. The static number set is exposed through PropertiesToExtract,
 * and ExtractProperties reads a result dictionary keyed by those numbers. Two gate checks, on
 * color mode and function type, return null before anything is built. After that, each flag is
 * read through controller extension helpers whose boolean return becomes the matching Specified
 * flag. The document-box flag is then settled by a filter service taken from the container, using
 * the object built so far.
 */
using System.Collections.Concurrent;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Operator = VELRITIX.AccessDevice.DeviceController.Operator_Fields;
namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;

public class CapabilityExtractor : ParallelPropertiesExtractor<DeviceCapabilityExtended>
{
    #region Members

    /// <summary>
    /// The logger is resolved from the container only on first use, so creating the extractor does
    /// not touch it.
    /// </summary>
    private readonly Lazy<ILogger<CapabilityExtractor>> loggerLazy = IoC.Instance().GetLazy<ILogger<CapabilityExtractor>>();

    /// <summary>
    /// Raw numbers sit beside named constants and are kept as they stand. Entries listed twice,
    /// such as the scanner and staple flags, are held once, since a HashSet ignores duplicates.
    /// </summary>
    private static readonly HashSet<int> propertiesToExtract = new()
    {
        // Adding new property to extractor requires adding its serial number to this array.
        Operator.OP_DF_COLOR,
        Operator.OP_DF_DUPLEX,
        Operator.OP_DF_ADDRESS_BOOK_ENABLED,
        Operator.OP_DF_FAX_ENABLED,
        Operator.OP_DF_HDD_ENABLED,
        Operator.OP_DF_STAPLE_ENABLED,
        Operator.OP_DF_SCANNER_ENABLED,
        Operator.OP_DF_JOB_LOG_ENABLED,
        Operator.OP_DF_PUNCH_ENABLED,
        60199,
        31012,
        Operator.OP_DF_SCANNER_ENABLED,
        Operator.OP_DF_STAPLE_ENABLED,
        Operator.OP_DF_USER_LIST_ENABLED,
        Operator.OP_DF_DOCUMENT_BOX_ENABLED,
        Operator.OP_DF_OPTIONAL_HDD_ENABLED,
        20109,
        2107386,
        10234,
        10200,
        Operator.OP_DF_WIFI_ENABLED,
        Operator.OP_DF_FUNCTION_TYPE,
        1058776,
        Operator.OP_DF_ALLOWLISTING,
        Operator.OP_DF_MAINTENANCE_KIT,
        Operator.OP_DF_SECURE_BOOT_VALUE,
        Operator.OP_DF_SECURE_BOOT_FW_VALUE,
    };

    public override HashSet<int> PropertiesToExtract => propertiesToExtract;
    #endregion Members
    private ILogger<CapabilityExtractor> logger => loggerLazy.Value;

    #region Constructor
    public CapabilityExtractor(IDeviceController controller, string ipAddress)
        : base(controller, ipAddress) { }
    #endregion Constructor

    #region Public Members
    /// <summary>
    /// hashResult must hold entries for the color and function-type numbers, because the dictionary
    /// indexer throws KeyNotFoundException for an absent key. The other reads go through controller
    /// helpers.
    /// </summary>
    public override DeviceCapabilityExtended ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
    {
        logger.LogDebug("ExtractProperties(). Device IP: " + ip + " - Start extract capabilities.");
        // A null result, or an error that is not an ErrorObject, yields a null code, which never
        // equals OP_UNEXPECTED_RESPONSE. So only an explicit unexpected-response error stops
        // extraction; a color poll with no error carries on.
        var polledColor = (hashResult[Operator.OP_DF_COLOR]?.ErrorObject as ErrorObject)?.Code;
        if (polledColor == Operator.OP_UNEXPECTED_RESPONSE)
        {
            logger.LogError("ExtractProperties(). Device IP: " + ip + " - Fail to poll device's color mode.");
            // The caller gets no object at all rather than one filled with unset flags.
            return null;
        }
        var functionType = (hashResult[Operator.OP_DF_FUNCTION_TYPE]?.ErrorObject as ErrorObject)?.Code;
        if (functionType == Operator.OP_UNEXPECTED_RESPONSE)
        {
            logger.LogError("ExtractProperties(). Device IP: " + ip + " - Fail to poll device's function type.");
            return null;
        }
        var extractObject = new DeviceCapabilityExtended();
        // Each Try call's return value becomes the Specified flag and its out value becomes the
        // property. The trailing string argument, here "color", is handed to the helper, which
        // decides how it is used.
        extractObject.IsColorSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_COLOR, out var isColorSupport, logger, "color");
        extractObject.IsColor = isColorSupport;
        extractObject.IsSupportDuplexSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_DUPLEX, out var isSupportDuplex, logger);
        extractObject.IsSupportDuplex = isSupportDuplex;
        extractObject.IsSupportAddressBookSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_ADDRESS_BOOK_ENABLED, out var isSupportAddressBook, logger);
        extractObject.IsSupportAddressBook = isSupportAddressBook;
        extractObject.IsSupportFaxSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_FAX_ENABLED, out var isSupportFax, logger);
        extractObject.IsSupportFax = isSupportFax;
        extractObject.IsSupportHddSsdSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_HDD_ENABLED, out var isSupportHdd, logger);
        extractObject.IsSupportHddSsd = isSupportHdd;
        extractObject.IsSupportJobLogSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_JOB_LOG_ENABLED, out var isSupportJobLog, logger);
        extractObject.IsSupportJobLog = isSupportJobLog;
        extractObject.IsSupportPunchSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_PUNCH_ENABLED, out var isSupportPunch, logger);
        extractObject.IsSupportPunch = isSupportPunch;
        // The card-reader helper takes no property number and picks its own entries from
        // hashResult.
        extractObject.IsSupportCardReaderSpecified = controller.TryIsCardReaderSupported(hashResult, out var isSupportCardReader, logger);
        extractObject.IsSupportCardReader = isSupportCardReader;
        extractObject.AllowlistingValueSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_ALLOWLISTING, out var isAllowlistingEnabled, logger, "on");
        extractObject.AllowlistingValue = isAllowlistingEnabled;
        extractObject.IsSupportScannerSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_SCANNER_ENABLED, out var isSupportScanner, logger);
        extractObject.IsSupportScanner = isSupportScanner;
        extractObject.SecureBootValueSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_SECURE_BOOT_VALUE, out var isSecureBootEnabled, logger, "enabled");
        extractObject.SecureBootValue = isSecureBootEnabled;
        extractObject.SecureBootFWValueSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_SECURE_BOOT_FW_VALUE, out var isSecureBootFWEnabled, logger, "enabled");
        extractObject.SecureBootFWValue = isSecureBootFWEnabled;
        extractObject.IsSupportStapleSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_STAPLE_ENABLED, out var isSupportStaple, logger);
        extractObject.IsSupportStaple = isSupportStaple;
        extractObject.IsSupportUserListSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_USER_LIST_ENABLED, out var isSupportUserList, logger);
        extractObject.IsSupportUserList = isSupportUserList;
        extractObject.IsOptionalHddInstalledSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_OPTIONAL_HDD_ENABLED, out var isOptionalHddInstalled, logger);
        extractObject.IsOptionalHddInstalled = isOptionalHddInstalled;
        extractObject.IsWifiConnectedSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_WIFI_ENABLED, out var isWifiConnected, logger, "on");
        // Unlike the other flags, a missing Wi-Fi value is stored as false, while
        // IsWifiConnectedSpecified still records whether it was read.
        extractObject.IsWifiConnected = isWifiConnected ?? false;
        // Scan extension and searchable PDF are marked specified whatever the helpers return.
        extractObject.IsScanExtensionActivated = controller.IsScanExtensionActivated(hashResult);
        extractObject.IsScanExtensionActivatedSpecified = true;
        extractObject.IsPdfSearchable = controller.IsPdfSearchable(hashResult);
        extractObject.IsPdfSearchableSpecified = true;
        extractObject.IsSupportMaintenanceKitSpecified = controller.TryGetVectorValue(hashResult, Operator.OP_DF_MAINTENANCE_KIT, out var maintenanceKitData, logger);
        // Support requires a non-null vector with at least one entry. A successful read of an
        // empty vector gives Specified true and support false.
        extractObject.IsSupportMaintenanceKit = maintenanceKitData != null && maintenanceKitData.Count > 0;
        // The supported-protocol result is fetched once and used twice: IsSslSupported reads it
        // and IsSecuredProtocolEnabled takes it as an argument, so it must come before both.
        var securedProtocolProperty = controller.IsSecuredProtocolSupported(hashResult);
        extractObject.IsSslSupported = securedProtocolProperty.IsSslSupported();
        extractObject.IsSslSupportedSpecified = true;
        extractObject.IsSslEnabled = controller.IsSecuredProtocolEnabled(hashResult, securedProtocolProperty);
        extractObject.IsSslEnabledSpecified = true;
        extractObject.IsSupportDocumentBoxSpecified = controller.TryGetBoolProperty(hashResult, Operator.OP_DF_DOCUMENT_BOX_ENABLED, out var isSupportedDocumentBox, logger);
        // When the value was not read, IsSupportDocumentBox keeps its default. Otherwise the
        // filter service decides from the raw flag, with null treated as false, and from the
        // object built so far, so this step must follow the earlier assignments.
        if (extractObject.IsSupportDocumentBoxSpecified)
        {
            // The service is resolved from the container on each call that reaches this branch.
            var featureDeterminator = IoC.Instance().Get<IDeviceFilterService>();
            extractObject.IsSupportDocumentBox = featureDeterminator.IsDocumentBoxSupported(extractObject, isSupportedDocumentBox ?? false);
        }
        extractObject.IsMFPSupportedSpecified = controller.TryGetStringProperty(hashResult, Operator.OP_DF_FUNCTION_TYPE, out var deviceFunctionType, logger);
        // This is a case-sensitive substring test: any function type containing "MFP" gives true,
        // and a null string leaves the flag null.
        extractObject.IsMFPSupported = deviceFunctionType?.Contains("MFP");
        logger.LogDebug("ExtractProperties(). Device IP: " + ip + " - Finished extract capabilities.");
        return extractObject;
    }

    #endregion Public Members
}
