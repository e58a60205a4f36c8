/*
 * Fills one gateway counter object for a device in layers. It starts with the base extractor's
 * standards-based counters, then adds two counters from the system device level, then a large set
 * of per-function counters, reading both sets through the same controller. If either added step
 * throws, the error is logged. Unless the device is a gateway read outside polling, the same two
 * steps are then repeated through a lazily created SNMP controller. Every step writes into the one
 * counter object in place, so values set before a failure stay on it, and the per-function step is
 * skipped for devices the data access layer reports as Jalrovik devices.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Extensions;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System.Collections.Concurrent;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Counters;

/// <summary>
/// The generic argument fixes the counter type, so the base extractor's values and the ones this
/// class adds end up on the same DeviceCountersGateway instance.
/// </summary>
public class GatewayCountersExtractor : CountersExtractor<DeviceCountersGateway>
{
    /// <summary>
    /// The logger is not resolved until the Logger property is first read, so building an extractor
    /// does not ask the IoC container for it.
    /// </summary>
    private readonly Lazy<ILogger<GatewayCountersExtractor>> lazyLogger = IoC.Instance().GetLazy<ILogger<GatewayCountersExtractor>>();
    /// <summary>
    /// Also read by the error detection that runs before every return from ExtractProperties.
    /// </summary>
    private readonly string _deviceId;

    public GatewayCountersExtractor(string deviceId, string ip, IDeviceController controller,
        DeviceAdaptorParams adaptorParams, bool? isColor, bool? isMfp, bool isPolling = false)
        : base(deviceId, ip, controller, adaptorParams, isColor, isMfp, isPolling)
    {
        // The id is kept in its own field because it is needed for the Jalrovik check and for
        // hashed logging.
        _deviceId = deviceId;
    }

    private ILogger<GatewayCountersExtractor> Logger => lazyLogger.Value;

    /// <summary>
    /// pollingJobOperation is only passed on to the base. When the base returns null, an empty
    /// counter object takes its place so the later steps always have something to write into; in
    /// that case the result holds only what this class adds.
    /// </summary>
    public override DeviceCountersGateway? ExtractProperties(bool? pollingJobOperation = null)
    {
        // first try to collect device data from base - based on standards
        var result = base.ExtractProperties(pollingJobOperation)
            ?? new DeviceCountersGateway();

        // The system-device step runs before the per-function step; if the first throws, the
        // second is never reached and the catch blocks decide between rethrowing and the SNMP
        // fallback.
        try
        {
            // extend counters from systemDevice Level
            CollectSystemDeviceDataIfNecessary(controller, result);

            // extend counters from specific function based level
            CollectCompetitorCounters(controller, result);

            // On this success path, error detection runs once and no SNMP attempt is made.
            result.DetectAndLogErrors(_deviceId);
            return result;
        }
        catch (DeviceControllerException ex)
        {
            // This catch has to stay above the general Exception catch, because C# rejects a
            // specific clause placed after a broader one that already matches it. Only the message
            // is logged here, keyed by IP.
            Logger.LogError("ExtractProperties ip=<{0}>, {1}", Ip, ex.Message);

            // Rethrows only when IsGateway is true and isPolling is false; for example, a polling
            // read of a gateway or any non-gateway read falls through to the SNMP attempt below
            // instead.
            if (IsGateway && !isPolling)
                throw;
        }
        catch (Exception ex)
        {
            // Logs the whole exception object, with the device id hashed by LogProtector instead
            // of written in plain text.
            Logger.LogError("ExtractProperties Exception during collecting function based counters for device [{0}] {1}",
                LogProtector.Hash(_deviceId), ex);

            if (IsGateway && !isPolling)
                throw;
        }

        // The return value is ignored because the override writes straight into result, so
        // anything it collects before a failure is already on the object returned below.
        TryGetDeviceCountersViaSnmp(result);
        // Also runs when the SNMP attempt returned null, so the object is checked for errors
        // whichever way the fallback ended.
        result.DetectAndLogErrors(_deviceId);
        return result;
    }

    /// <summary>
    /// Returns the object it was given when both collectors succeed through the SNMP controller,
    /// and null when one of them throws; either way, values written before the failure remain on
    /// counters.
    /// </summary>
    protected override DeviceCountersGateway? TryGetDeviceCountersViaSnmp(DeviceCountersGateway counters)
    {
        // The base's return value is discarded, so only what it does to counters carries forward.
        // This call sits outside the try, so an exception from it is not caught here.
        base.TryGetDeviceCountersViaSnmp(counters);

        try
        {
            // Reading LazySnmpDeviceController.Value builds the SNMP controller on first access,
            // so it exists only once this fallback runs, and both calls share that instance.
            CollectSystemDeviceDataIfNecessary(LazySnmpDeviceController.Value, counters);
            CollectCompetitorCounters(LazySnmpDeviceController.Value, counters);
            return counters;
        }
        catch (DeviceControllerException ex)
        {
            // Exceptions from the two collectors are logged and not rethrown here, whatever
            // IsGateway or isPolling say; the caller only sees the null below.
            Logger.LogError("TryGetDeviceCountersViaSnmp ip=<{0}>, {1}", Ip, ex.Message);
        }
        catch (Exception ex)
        {
            Logger.LogError("TryGetDeviceCountersViaSnmp Exception during collecting function based counters for device [{0}] {1}",
                LogProtector.Hash(_deviceId), ex);
        }

        // Reached only after one of the catch blocks has logged a failure.
        return null;
    }

    /// <summary>
    /// Runs with no condition despite its name. Both variables are requested in one GetProperties
    /// call, and each is then read from the returned results by its id, so any variable read below
    /// must also be in this request set.
    /// </summary>
    private void CollectSystemDeviceDataIfNecessary(IDeviceController controller, DeviceCountersGateway counters)
    {
        // for every data we need, we create a special request from "system device level"
        // other requests (variables), belonging to the function based level, will be asked individually
        // because we thought about keeping it simple and clear

        var requests = new HashSet<int>
        {
            (int)JalrovikVariable.DC_LIFE_COUNT_TOTAL_A4,
            (int)JalrovikVariable.DC_LIFE_COUNT_TOTAL_COLOR_A4
        };

        var results = controller.GetProperties(requests, Logger);

        // On the SNMP fallback these overwrite the values written by the first attempt in the same
        // ExtractProperties call.
        counters.LifeCountTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LIFE_COUNT_TOTAL_A4);
        counters.ColorLifeCountTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LIFE_COUNT_TOTAL_COLOR_A4);
    }

    /// <summary>
    /// The Jalrovik check resolves IDeviceDataAccess from the container on every call and looks the
    /// device up by _deviceId; when it returns true, every per-function counter keeps whatever
    /// value it already had.
    /// </summary>
    private void CollectCompetitorCounters(IDeviceController controller, DeviceCountersGateway counters)
    {
        // don't collect CompetitorCounters for Jalrovik
        if (IoC.Instance().Get<IDeviceDataAccess>().IsJalrovikDevice(_deviceId))
            return;

        // All per-function variables are fetched in one batch before any property is assigned, so
        // a controller failure here leaves none of them changed.
        var results = GetRequestResults(controller);

        // The logged black-and-white values are properties this method never assigns, so the line
        // shows what earlier steps left on counters, next to the hashed device id.
        Logger.LogDebug(
            $"CollectCompetitorCounters: " +
            $"{LogProtector.Hash(_deviceId)}: BW: Copier: {counters.CopierBlackAndWhite}; Printer: {counters.PrinterBlackAndWhite}; Fax: {counters.FaxBlackAndWhite}; Total: {counters.TotalBlackWhiteResult}");

        // Each line reads one variable id from the batch. An id read here but missing from the set
        // in GetRequestResults was never requested, so both lists must change together. The
        // mapping is not always name for name: DC_PRINTER_SIM_COLOR feeds PrinterSingleColor and
        // DC_OTHER_MONO feeds OtherBlackAndWhite.
        counters.CopierSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_COPIER_SUM);
        counters.CopierTwoColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_COPIER_TWO_COLOR);
        counters.PrinterSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_PRINTER_SUM);
        counters.PrinterTwoColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_PRINTER_TWO_COLOR);
        counters.PrinterSingleColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_PRINTER_SIM_COLOR);
        counters.FaxTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_FAX_TOTAL);
        counters.FaxSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_FAX_SUM);
        counters.OtherTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_TOTAL);
        counters.OtherBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_MONO);
        counters.OtherSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_SUM);
        counters.OtherFullColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_FULLCOLOR);
        counters.OtherTwoColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_TWO_COLOR);
        counters.OtherSingleColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_SIM_COLOR);
        counters.TotalSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_TOTAL_SUM);
        counters.TotalTwoColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_TOTAL_TWO_COLOR);
        counters.TotalLow = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_TOTAL_LOW);
        counters.TotalMiddle = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_TOTAL_MIDDLE);
        counters.TotalHigh = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_TOTAL_HIGH);
        counters.LargeTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LARGE_TOTAL);
        counters.LargeBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LARGE_MONO);
        counters.LargeSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LARGE_SUM);
        counters.LargeFullColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LARGE_FULLCOLOR);
        counters.LargeTwoColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LARGE_TWO_COLOR);
        counters.LargeSingleColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_LARGE_SIM_COLOR);
        counters.DuplexLarge = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_DUPLEX_LARGE);
        counters.DuplexDoubleClick = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_DUPLEX_DOUBLECLICK);
        counters.ScannedCopierBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_COPIER_MONO);
        counters.ScannedCopierSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_COPIER_SUM);
        counters.ScannedFaxBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_FAX_MONO);
        counters.ScannedFaxSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_FAX_SUM);
        counters.ScannedEmailTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_EMAIL_TOTAL);
        counters.ScannedEmailBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_EMAIL_MONO);
        counters.ScannedEmailSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_EMAIL_SUM);
        counters.ScannedNetTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_NET_TOTAL);
        counters.ScannedNetBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_NET_MONO);
        counters.ScannedNetSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_NET_SUM);
        counters.ScannedTotalBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_TOTAL_MONO);
        counters.ScannedTotalSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_SCANNED_TOTAL_SUM);
        counters.UsagePrintTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PRINT_TOTAL);
        counters.UsagePrintBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PRINT_MONO);
        counters.UsagePrintSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PRINT_SUM);
        counters.UsagePrintFullColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PRINT_FULLCOLOR);
        counters.UsagePrintTwoColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PRINT_TWO_COLOR);
        counters.UsagePrintSingleColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PRINT_SIM_COLOR);
        counters.UsageScanTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_SCAN_TOTAL);
        counters.UsageScanBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_SCAN_MONO);
        counters.UsageScanSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_SCAN_SUM);
        counters.UsageProfessionalTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PROFESSIONAL_TOTAL);
        counters.UsageProfessionalAccentTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_PROFESSIONAL_ACCENT_TOTAL);
        counters.UsageOfficeTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_OFFICE_TOTAL);
        counters.UsageOfficeAccentTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_USAGE_OFFICE_ACCENT_TOTAL);
        counters.OtherDevelopTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DEVELOP_TOTAL);
        counters.OtherDevelopBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DEVELOP_MONO);
        counters.OtherDevelopSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DEVELOP_SUM);
        counters.OtherStapleTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_STAPLE_TOTAL);
        counters.OtherDoubleClickTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DOUBLECLICK_TOTAL);
        counters.OtherDoubleClickBlackAndWhite = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DOUBLECLICK_MONO);
        counters.OtherDoubleClickSum = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DOUBLECLICK_SUM);
        counters.OtherDoubleClickFullColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DOUBLECLICK_FULLCOLOR);
        counters.OtherDoubleClickTwoColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DOUBLECLICK_TWO_COLOR);
        counters.OtherDoubleClickSingleColor = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_DOUBLECLICK_SIM_COLOR);
        counters.OtherFaxSendTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_FAX_SEND_TOTAL);
        counters.OtherFaxReceiveTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_FAX_RECEIVE_TOTAL);
        counters.OtherConfigurationTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_CONFIGURATION_TOTAL);
        // This is the last per-function counter; adding one means a new line here plus a matching
        // id in GetRequestResults.
        counters.OtherLinearFeetTotal = controller.GetIntegerProperty(results, (int)JalrovikVariable.DC_OTHER_LINEARFEET_TOTAL);
    }

    /// <summary>
    /// Builds the set of per-function variable ids and sends it in one GetProperties call,
    /// returning the results keyed by variable id for CollectCompetitorCounters to read.
    /// </summary>
    private ConcurrentDictionary<int, RequestResult> GetRequestResults(IDeviceController controller)
    {
        // As a HashSet, an id listed twice is sent once. The entries follow the same order as the
        // assignments in CollectCompetitorCounters, which makes it easier to check the two lists
        // against each other.
        var requests = new HashSet<int>
        {
            (int) JalrovikVariable.DC_COPIER_SUM,
            (int) JalrovikVariable.DC_COPIER_TWO_COLOR,
            (int) JalrovikVariable.DC_PRINTER_SUM,
            (int) JalrovikVariable.DC_PRINTER_TWO_COLOR,
            (int) JalrovikVariable.DC_PRINTER_SIM_COLOR,
            (int) JalrovikVariable.DC_FAX_TOTAL,
            (int) JalrovikVariable.DC_FAX_SUM,
            (int) JalrovikVariable.DC_OTHER_TOTAL,
            (int) JalrovikVariable.DC_OTHER_MONO,
            (int) JalrovikVariable.DC_OTHER_SUM,
            (int) JalrovikVariable.DC_OTHER_FULLCOLOR,
            (int) JalrovikVariable.DC_OTHER_TWO_COLOR,
            (int) JalrovikVariable.DC_OTHER_SIM_COLOR,
            (int) JalrovikVariable.DC_TOTAL_SUM,
            (int) JalrovikVariable.DC_TOTAL_TWO_COLOR,
            (int) JalrovikVariable.DC_TOTAL_LOW,
            (int) JalrovikVariable.DC_TOTAL_MIDDLE,
            (int) JalrovikVariable.DC_TOTAL_HIGH,
            (int) JalrovikVariable.DC_LARGE_TOTAL,
            (int) JalrovikVariable.DC_LARGE_MONO,
            (int) JalrovikVariable.DC_LARGE_SUM,
            (int) JalrovikVariable.DC_LARGE_FULLCOLOR,
            (int) JalrovikVariable.DC_LARGE_TWO_COLOR,
            (int) JalrovikVariable.DC_LARGE_SIM_COLOR,
            (int) JalrovikVariable.DC_DUPLEX_LARGE,
            (int) JalrovikVariable.DC_DUPLEX_DOUBLECLICK,
            (int) JalrovikVariable.DC_SCANNED_COPIER_MONO,
            (int) JalrovikVariable.DC_SCANNED_COPIER_SUM,
            (int) JalrovikVariable.DC_SCANNED_FAX_MONO,
            (int) JalrovikVariable.DC_SCANNED_FAX_SUM,
            (int) JalrovikVariable.DC_SCANNED_EMAIL_TOTAL,
            (int) JalrovikVariable.DC_SCANNED_EMAIL_MONO,
            (int) JalrovikVariable.DC_SCANNED_EMAIL_SUM,
            (int) JalrovikVariable.DC_SCANNED_NET_TOTAL,
            (int) JalrovikVariable.DC_SCANNED_NET_MONO,
            (int) JalrovikVariable.DC_SCANNED_NET_SUM,
            (int) JalrovikVariable.DC_SCANNED_TOTAL_MONO,
            (int) JalrovikVariable.DC_SCANNED_TOTAL_SUM,
            (int) JalrovikVariable.DC_USAGE_PRINT_TOTAL,
            (int) JalrovikVariable.DC_USAGE_PRINT_MONO,
            (int) JalrovikVariable.DC_USAGE_PRINT_SUM,
            (int) JalrovikVariable.DC_USAGE_PRINT_FULLCOLOR,
            (int) JalrovikVariable.DC_USAGE_PRINT_TWO_COLOR,
            (int) JalrovikVariable.DC_USAGE_PRINT_SIM_COLOR,
            (int) JalrovikVariable.DC_USAGE_SCAN_TOTAL,
            (int) JalrovikVariable.DC_USAGE_SCAN_MONO,
            (int) JalrovikVariable.DC_USAGE_SCAN_SUM,
            (int) JalrovikVariable.DC_USAGE_PROFESSIONAL_TOTAL,
            (int) JalrovikVariable.DC_USAGE_PROFESSIONAL_ACCENT_TOTAL,
            (int) JalrovikVariable.DC_USAGE_OFFICE_TOTAL,
            (int) JalrovikVariable.DC_USAGE_OFFICE_ACCENT_TOTAL,
            (int) JalrovikVariable.DC_OTHER_DEVELOP_TOTAL,
            (int) JalrovikVariable.DC_OTHER_DEVELOP_MONO,
            (int) JalrovikVariable.DC_OTHER_DEVELOP_SUM,
            (int) JalrovikVariable.DC_OTHER_STAPLE_TOTAL,
            (int) JalrovikVariable.DC_OTHER_DOUBLECLICK_TOTAL,
            (int) JalrovikVariable.DC_OTHER_DOUBLECLICK_MONO,
            (int) JalrovikVariable.DC_OTHER_DOUBLECLICK_SUM,
            (int) JalrovikVariable.DC_OTHER_DOUBLECLICK_FULLCOLOR,
            (int) JalrovikVariable.DC_OTHER_DOUBLECLICK_TWO_COLOR,
            (int) JalrovikVariable.DC_OTHER_DOUBLECLICK_SIM_COLOR,
            (int) JalrovikVariable.DC_OTHER_FAX_SEND_TOTAL,
            (int) JalrovikVariable.DC_OTHER_FAX_RECEIVE_TOTAL,
            (int) JalrovikVariable.DC_OTHER_CONFIGURATION_TOTAL,
            (int) JalrovikVariable.DC_OTHER_LINEARFEET_TOTAL
        };

        // Nothing here catches exceptions, so a controller failure reaches the catch blocks of
        // whichever method started the collection.
        return controller.GetProperties(requests, Logger);
    }
}
