/*
 * Collects per-function, per-paper-size, duplex and N-up page counters from a device into a
 * DeviceCounters-derived object, adding to what GeneralCountersExtractor collects.
 * ExtractProperties lets the base fill the object first. It then reads paper-size, duplex and N-up
 * counters through the main controller. If that throws and the call is not one that must rethrow,
 * the same readings are repeated through the lazily created SNMP controller.
 * CollectFunctionBasedCounters overrides a base hook to fill copier and printer colour totals and
 * per-size totals. It also stores the device's paper-size name list in a field that
 * CollectPaperSizeBasedCounters needs, so per-size colour counters stay unset until that override
 * has run on the same instance.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Counters;

/// <summary>
/// Class to extract device properties
/// </summary>
public class CountersExtractor<T> : GeneralCountersExtractor<T> where T : DeviceCounters, new()
{
    /// <summary>
    /// Paper-size keys. GetValueByMediaName compares them case-insensitively with the names the
    /// device reports under SNMP_PAPER_SIZE_NAMES; a key the device does not report yields a null
    /// counter.
    /// </summary>
    private const string PaperSizeA3Key = "A3";
    private const string PaperSizeB4Key = "B4";
    private const string PaperSizeA4Key = "A4";
    private const string PaperSizeB5Key = "B5";
    private const string PaperSizeA5Key = "A5";
    private const string PaperSizeBanner1Key = "Banner1";
    private const string PaperSizeBanner2Key = "Banner2";
    private const string PaperSizeFolioKey = "Folio";
    private const string PaperSizeLedgerKey = "Ledger";
    private const string PaperSizeLegalKey = "Legal";
    private const string PaperSizeLetterKey = "Letter";
    private const string PaperSizeStatementKey = "Statement";
    private const string PaperSizeOther1Key = "Other1";
    private const string PaperSizeOther2Key = "Other2";

    /// <summary>
    /// Used only in error logs, and only in hashed form through LogProtector.Hash.
    /// </summary>
    private string _deviceId;

    /// <summary>
    /// The caller's statement of whether the device is an MFP. Null makes
    /// CollectFunctionBasedCounters decide from the product description instead.
    /// </summary>
    private bool? _isMfp;

    /// <summary>
    /// Resolved from the IoC container on the first access of LOG, not at construction.
    /// </summary>
    private readonly Lazy<ILogger<CountersExtractor<T>>>
        _logger = IoC.Instance().GetLazy<ILogger<CountersExtractor<T>>>();

    // ReSharper disable once InconsistentNaming
    private ILogger<CountersExtractor<T>> LOG
    {
        get { return _logger.Value; }
    }

    /// <summary>
    /// Paper-size names read by CollectFunctionBasedCounters and used by
    /// CollectPaperSizeBasedCounters as the index for every per-size vector. Each
    /// CollectFunctionBasedCounters call overwrites it, possibly with null. It may have been read
    /// through a different controller than the one CollectPaperSizeBasedCounters is later given.
    /// </summary>
    private ArrayList paperSizeNamesResult;

    /// <summary>
    /// The controller, address, adaptor parameters, colour flag and polling flag go to the base
    /// class; only the device id and the MFP hint are kept here.
    /// </summary>
    public CountersExtractor(string deviceId, string ip,
        IDeviceController controller, DeviceAdaptorParams adaptorParams,
        bool? isColor, bool? isMfp, bool isPolling = false)
        : base(controller, ip, adaptorParams, isColor, isPolling)
    {
        _deviceId = deviceId;
        _isMfp = isMfp;
    }

    /// <summary>
    /// Builds the counters through the base, then adds paper-size, duplex and N-up counters from
    /// the main controller and returns them. On any exception it either rethrows, for gateway
    /// devices outside polling, or falls back to TryGetDeviceCountersViaSnmp with the partly filled
    /// object.
    /// </summary>
    public override T ExtractProperties(bool? pollingJobOperation = null)
    {
        // A null from the base is replaced with a fresh T, so the collectors below always have an
        // object to write into.
        var result = base.ExtractProperties(pollingJobOperation) ?? new T();

        try
        {
            // Runs first and yields values only if paperSizeNamesResult was already set by
            // CollectFunctionBasedCounters. Otherwise it logs and returns without touching the
            // result.
            CollectPaperSizeBasedCounters(controller, isColored, result);
            CollectDuplexCounters(controller, isColored, result);
            CollectNUpCounters(controller, isColored, result);

            return result;
        }
        catch (DeviceControllerException e)
        {
            // Controller failures log only the message; any counters set before the throw stay in
            // result.
            LOG.LogError("ExtractProperties ip=<{0}>, {1}", Ip, e.Message);
            // For a gateway outside polling, the error goes to the caller and the SNMP fallback is
            // skipped. In every other case control falls through to the SNMP retry below; the next
            // catch follows the same rule.
            if (IsGateway && !isPolling) throw;
        }
        catch (Exception e)
        {
            // Any other exception is logged with its full details and the hashed device id. This
            // includes a Convert failure on a malformed counter in GetValueByMediaName.
            LOG.LogError("ExtractProperties Exception during collecting function based counters for device [{0}] {1}",
                LogProtector.Hash(_deviceId), e);
            if (IsGateway && !isPolling) throw;
        }

        // Reached only after an exception that was not rethrown. The SNMP path writes into the
        // same object, so its successful readings overwrite earlier ones.
        return TryGetDeviceCountersViaSnmp(result);
    }

    /// <summary>
    /// Runs the base implementation, then this class's three collectors through the SNMP
    /// controller, filling counters in place. Returns counters on success and default when any
    /// collector throws. A caller of ExtractProperties can therefore get default back even though
    /// some values were already set.
    /// </summary>
    protected override T TryGetDeviceCountersViaSnmp(T counters)
    {
        // The return value of the base call is ignored; the collectors below write into counters
        // directly.
        base.TryGetDeviceCountersViaSnmp(counters);

        try
        {
            // The SNMP controller is created lazily, so it is only built when this fallback runs.
            // paperSizeNamesResult is not re-read here, so per-size values use the names last
            // stored by CollectFunctionBasedCounters.
            CollectPaperSizeBasedCounters(LazySnmpDeviceController.Value, isColored, counters);
            CollectDuplexCounters(LazySnmpDeviceController.Value, isColored, counters);
            CollectNUpCounters(LazySnmpDeviceController.Value, isColored, counters);

            return counters;
        }
        catch (DeviceControllerException e)
        {
            // Errors here are logged and never rethrown, unlike in ExtractProperties.
            LOG.LogError("TryGetDeviceCountersViaSnmp ip=<{0}>, {1}", Ip, e.Message);
        }
        catch (Exception e)
        {
            LOG.LogError("TryGetDeviceCountersViaSnmp Exception during collecting function based counters for device [{0}] {1}",
                LogProtector.Hash(_deviceId), e);
        }

        // Returns default, not the partly filled counters.
        return default;
    }

    /// <summary>
    /// Reads the all-time 1-in-1, 2-in-1 and 4-in-1 layout counts. Each read goes through
    /// GetIntegerPropertySafe with this class's logger.
    /// </summary>
    private void CollectNUpCounters(IDeviceController controller, bool isColored, DeviceCounters result)
    {
        result.OneInOneTotal = controller.GetIntegerPropertySafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_1IN1, LOG);
        result.TwoInOneTotal = controller.GetIntegerPropertySafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_2IN1, LOG);
        result.FourInOneTotal = controller.GetIntegerPropertySafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_4IN1, LOG);
    }

    /// <summary>
    /// Reads the all-time one-sided, two-sided and total duplex counts in the same way as
    /// CollectNUpCounters.
    /// </summary>
    private void CollectDuplexCounters(IDeviceController controller, bool isColored, DeviceCounters result)
    {
        result.DuplexOneSided = controller.GetIntegerPropertySafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_SINGLESIDE, LOG);
        result.DuplexTwoSided = controller.GetIntegerPropertySafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_DOUBLESIDE, LOG);
        result.DuplexTotal = controller.GetIntegerPropertySafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_DUPLEX_TOTAL, LOG);
    }

    /// <summary>
    /// Extends the base function-based collection. If the inherited blackAndWhiteResult is non-null
    /// and the device is colour, it adds copier and printer colour totals, split by band where the
    /// device allows. If it is null, it falls back to print and copy totals chosen by MFP status.
    /// Both paths end by storing the paper-size names for CollectPaperSizeBasedCounters and filling
    /// per-size totals.
    /// </summary>
    protected override void CollectFunctionBasedCounters(IDeviceController controller, bool isColored, DeviceCounters result)
    {
        // Runs first, so the inherited blackAndWhiteResult tested below reflects the base
        // collection.
        base.CollectFunctionBasedCounters(controller, isColored, result);

        if (blackAndWhiteResult != null)
        {
            if (isColored)
            {
                // The SCAN_REQUEST probe decides whether the band-split counters are read. It is
                // true only when the property comes back as a RequestResult without error. A value
                // of another type makes the as-cast null and the call throw. That exception, like
                // any other, is swallowed and leaves the flag false.
                bool scanRequestSucceeded = false;

                try
                {
                    RequestResult scanRequestResult = controller.GetProperty(KMProperty.SCAN_REQUEST) as RequestResult;
                    scanRequestSucceeded = !scanRequestResult.isError();
                }
                catch { }

                if (scanRequestSucceeded)
                {
                    var copierFullColorValuesLow = controller.GetVectorValueSafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_COPIER_FULLCOLOR_LOWSIZE, LOG);
                    var copierFullColorValuesMiddle = controller.GetVectorValueSafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_COPIER_FULLCOLOR_MIDDLESIZE, LOG);
                    var copierFullColorValues = controller.GetVectorValueSafe(KMProperty.MFP_DEVICE_ALLTIMECOUNTER_COPIER_FULLCOLOR_BIGSIZE, LOG);

                    // All three band vectors must be present; if any one is null, the band split
                    // is skipped entirely.
                    if (copierFullColorValuesLow != null
                        && copierFullColorValuesMiddle != null
                        && copierFullColorValues != null)
                    {
                        // Only the low vector's length picks the layout, and the other two are
                        // read at the same indexes. One element means printer-only values;
                        // otherwise index 0 is the copier and index 1 the printer. Example: low
                        // [10, 40], middle [2, 6], big [1, 3] gives CopierFullColorLow 10,
                        // PrinterFullColorLow 40, CopierFullColorHigh 1 and PrinterFullColorHigh
                        // 3.
                        if (copierFullColorValuesLow.Count == 1)
                        {
                            int copierLow = Convert.ToInt32(copierFullColorValuesLow[0]);
                            int copierMiddle = Convert.ToInt32(copierFullColorValuesMiddle[0]);
                            int copierHigh = Convert.ToInt32(copierFullColorValues[0]);

                            result.PrinterFullColorLow = copierLow;
                            result.PrinterFullColorMiddle = copierMiddle;
                            result.PrinterFullColorHigh = copierHigh;
                        }
                        else
                        {
                            int copierLow = Convert.ToInt32(copierFullColorValuesLow[0]);
                            int copierMiddle = Convert.ToInt32(copierFullColorValuesMiddle[0]);
                            int copierHigh = Convert.ToInt32(copierFullColorValues[0]);

                            int printerLow = Convert.ToInt32(copierFullColorValuesLow[1]);
                            int printerMiddle = Convert.ToInt32(copierFullColorValuesMiddle[1]);
                            int printerHigh = Convert.ToInt32(copierFullColorValues[1]);

                            result.CopierFullColorLow = copierLow;
                            result.CopierFullColorMiddle = copierMiddle;
                            result.CopierFullColorHigh = copierHigh;
                            result.CopierFullColorLowFlag = true;
                            result.CopierFullColorMiddleFlag = true;
                            result.CopierFullColorHighFlag = true;

                            result.PrinterFullColorLow = printerLow;
                            result.PrinterFullColorMiddle = printerMiddle;
                            result.PrinterFullColorHigh = printerHigh;
                        }

                        // Set in both layouts, while the copier flags are set only in the
                        // multi-element layout.
                        result.PrinterFullColorLowFlag = true;
                        result.PrinterFullColorMiddleFlag = true;
                        result.PrinterFullColorHighFlag = true;
                    }
                }

                // Index 0 is the copier full-colour total and index 1, when present, the printer
                // total. An element that is null or not a long leaves its field and flag
                // unchanged.
                var allTimeCopierFullColorValues = controller.GetVectorValueSafe(KMProperty.COPY_FULLCOLOR_TOTALPAGE, LOG);
                if (allTimeCopierFullColorValues != null)
                {

                    if (long.TryParse(allTimeCopierFullColorValues[0]?.ToString(), out long copierFullColorValue))
                    {
                        result.CopierFullColor = copierFullColorValue;
                        result.CopierFullColorFlag = true;
                    }

                    if (allTimeCopierFullColorValues.Count > 1
                        && long.TryParse(allTimeCopierFullColorValues[1]?.ToString(), out long printerFullColorValue))
                    {
                        result.PrinterFullColor = printerFullColorValue;
                        result.PrinterFullColorFlag = true;
                    }
                }

                // Only index 0 is used, as the copier single-colour total.
                var allTimeCopierSingleColorValues = controller.GetVectorValueSafe(KMProperty.COPY_SINGLECOLOR_TOTALPAGE, LOG);
                if (allTimeCopierSingleColorValues != null)
                {
                    if (long.TryParse(allTimeCopierSingleColorValues[0]?.ToString(), out long copierSingleColorValue))
                    {
                        result.CopierSingleColor = copierSingleColorValue;
                        result.CopierSingleColorFlag = true;
                    }
                }
            }
        }
        else
        {
            // Resolved only in this branch; the caller's value wins over the device's own
            // description.
            bool isMfpValue;

            if (_isMfp.HasValue)
            {
                isMfpValue = _isMfp.Value;
            }
            else
            {
                // Case-sensitive ordinal substring test. A null description gives null, which is
                // treated as not an MFP.
                var repairDevice = controller.GetStringPropertySafe(KMProperty.PRODUCT_DESCRIPTION, LOG)?.Contains("MFP");
                isMfpValue = repairDevice ?? false;
            }

            if (!isMfpValue)
            {
                LOG.LogWarning("Device is not MFP <{0}>", Ip);

                // Colour devices read the black count of the colour page counter; mono devices
                // read the black total page count.
                var key = isColored ? KMProperty.COLOR_PAGES_BLACK : KMProperty.PIC_BLACK_TOTAL_PAGECOUNT;
                // The flag records whether the read succeeded; the out value is stored below
                // whether or not it did.
                result.PrinterBlackAndWhiteFlag = controller.TryGetIntegerPropertySafe(key, out var printerBlackAndWhiteTotal, LOG);

                result.PrinterBlackAndWhite = printerBlackAndWhiteTotal;
                var blackAndWhiteValues = controller.GetVectorValueSafe(KMProperty.TOTALPRINTPAGES, LOG);

                // Index 1 of TOTALPRINTPAGES is taken as the printer full-colour count, so at
                // least two elements are needed. Index 0 is not used here.
                if (blackAndWhiteValues != null && blackAndWhiteValues.Count >= 2)
                {
                    if (long.TryParse(blackAndWhiteValues[1].ToString(), out var printerFullColorValue))
                    {
                        result.PrinterFullColor = printerFullColorValue;
                        result.PrinterFullColorFlag = true;
                    }
                }
            }

            // Fills the copier single-colour total only when nothing earlier set it, for MFP and
            // non-MFP devices alike.
            if (result.CopierSingleColor == null)
            {
                var copierSingleColor = controller.GetVectorValueSafe(KMProperty.COPY_INFO_TOTALCOPY_SINGLECOLOR, LOG);
                if (copierSingleColor != null)
                {
                    if (long.TryParse(copierSingleColor[0]?.ToString(), out var copierSingleColorValue))
                    {
                        result.CopierSingleColor = copierSingleColorValue;
                        result.CopierSingleColorFlag = true;
                    }
                }
            }

            // Runs when either colour total is still null. It then writes both totals from
            // COLOR_PAGES_COMMON, which can overwrite the one already set. Example:
            // PrinterFullColor is 500 from TOTALPRINTPAGES, CopierFullColor is null, and the
            // vector is [120, 480]. The result is CopierFullColor 120 and PrinterFullColor 480.
            if (result.PrinterFullColor == null || result.CopierFullColor == null)
            {
                var copierPrinterFullColor = controller.GetVectorValueSafe(KMProperty.COLOR_PAGES_COMMON, LOG);
                // Requires exactly two elements: index 0 for the copier and index 1 for the
                // printer. Any other length leaves both totals as they are.
                if (copierPrinterFullColor != null && copierPrinterFullColor.Count == 2)
                {
                    if (long.TryParse(copierPrinterFullColor[1].ToString(), out var printerFullColorValue))
                    {
                        result.PrinterFullColor = printerFullColorValue;
                        result.PrinterFullColorFlag = true;
                    }
                    if (long.TryParse(copierPrinterFullColor[0].ToString(), out var copierFullColorValue))
                    {
                        result.CopierFullColor = copierFullColorValue;
                        result.CopierFullColorFlag = true;
                    }
                }
            }
        }

        // Stored in the field for CollectPaperSizeBasedCounters even when null, replacing any list
        // from an earlier call.
        paperSizeNamesResult = controller.GetVectorValueSafe(KMProperty.SNMP_PAPER_SIZE_NAMES, LOG);
        var paperSizeValues = controller.GetVectorValueSafe(KMProperty.SNMP_PAPER_SIZE_COMMON, LOG);

        // Once both vectors exist, each total flag is set to true even when the lookup returns
        // null. That happens when the device does not report a size or reports a negative count.
        if (paperSizeNamesResult != null && paperSizeValues != null)
        {
            result.A3Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeA3Key);
            result.A3TotalFlag = true;

            result.A4Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeA4Key);
            result.A4TotalFlag = true;

            result.A5Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeA5Key);
            result.A5TotalFlag = true;

            result.B4Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeB4Key);
            result.B4TotalFlag = true;

            result.B5Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeB5Key);
            result.B5TotalFlag = true;

            result.Banner1Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeBanner1Key);
            result.Banner1TotalFlag = true;

            result.Banner2Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeBanner2Key);
            result.Banner2TotalFlag = true;

            result.FolioTotal = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeFolioKey);
            result.FolioTotalFlag = true;

            result.LedgerTotal = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeLedgerKey);
            result.LedgerTotalFlag = true;

            result.LegalTotal = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeLegalKey);
            result.LegalTotalFlag = true;

            result.LetterTotal = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeLetterKey);
            result.LetterTotalFlag = true;

            result.Other1Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeOther1Key);
            result.Other1TotalFlag = true;

            result.Other2Total = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeOther2Key);
            result.Other2TotalFlag = true;

            result.StatementTotal = GetValueByMediaName(paperSizeNamesResult, paperSizeValues, PaperSizeStatementKey);
            result.StatementTotalFlag = true;
        }
    }

    /// <summary>
    /// Fills per-size black-and-white counters. For colour devices it also fills per-size
    /// full-colour counts split by band, their sum, and single-colour counts. It needs
    /// paperSizeNamesResult from an earlier CollectFunctionBasedCounters call, and every vector
    /// here is indexed by position in that names list.
    /// </summary>
    private void CollectPaperSizeBasedCounters(IDeviceController controller, bool isColored, DeviceCounters result)
    {
        // Without the names, no vector can be mapped to a size, so nothing is written.
        if (paperSizeNamesResult == null)
        {
            LOG.LogDebug($"{nameof(CollectPaperSizeBasedCounters)}(). Device IP: {controller.IpAddress} - paperSizeNamesResult is null.");
            return;
        }

        // A local that shadows the inherited blackAndWhiteResult; it holds the per-size black
        // vector read through the controller passed in.
        var blackAndWhiteResult = controller.GetVectorValueSafe(KMProperty.SNMP_PAPER_SIZE_BLACK, LOG);
        // Returning here also skips all colour counters, since they are written after the black
        // ones.
        if (blackAndWhiteResult == null)
        {
            LOG.LogDebug($"{nameof(CollectPaperSizeBasedCounters)}(). Device IP: {controller.IpAddress} - blackAndWhiteResult is null.");
            return;
        }

        // Here and in every block below, flags are set to true even when the lookup returns null.
        result.A3BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeA3Key);
        result.A3BlackAndWhiteFlag = true;

        result.A4BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeA4Key);
        result.A4BlackAndWhiteFlag = true;

        result.A5BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeA5Key);
        result.A5BlackAndWhiteFlag = true;

        result.B4BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeB4Key);
        result.B4BlackAndWhiteFlag = true;

        result.B5BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeB5Key);
        result.B5BlackAndWhiteFlag = true;

        result.Banner1BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeBanner1Key);
        result.Banner1BlackAndWhiteFlag = true;

        result.Banner2BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeBanner2Key);
        result.Banner2BlackAndWhiteFlag = true;

        result.FolioBlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeFolioKey);
        result.FolioBlackAndWhiteFlag = true;

        result.LedgerBlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeLedgerKey);
        result.LedgerBlackAndWhiteFlag = true;

        result.LegalBlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeLegalKey);
        result.LegalBlackAndWhiteFlag = true;

        result.LetterBlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeLetterKey);
        result.LetterBlackAndWhiteFlag = true;

        result.Other1BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeOther1Key);
        result.Other1BlackAndWhiteFlag = true;

        result.Other2BlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeOther2Key);
        result.Other2BlackAndWhiteFlag = true;

        result.StatementBlackAndWhite = GetValueByMediaName(paperSizeNamesResult, blackAndWhiteResult, PaperSizeStatementKey);
        result.StatementBlackAndWhiteFlag = true;

        if (isColored)
        {
            // Same probe as in CollectFunctionBasedCounters: true only when SCAN_REQUEST returns a
            // RequestResult without error, and false on any exception.
            bool scanRequestSucceeded = false;

            try
            {
                RequestResult scanRequestResult = controller.GetProperty(KMProperty.SCAN_REQUEST) as RequestResult;
                scanRequestSucceeded = !scanRequestResult.isError();
            }
            catch { }

            ArrayList paperSizeFullColorLowSize = null;
            ArrayList paperSizeFullColorMiddleSize = null;
            ArrayList paperSizeFullColorHighSize = null;
            ArrayList colorValue = null;

            // A successful probe reads the band-split vectors, whose sum becomes the per-size
            // total. Otherwise the total comes from the single common full-colour vector, and the
            // band fields are left alone.
            if (scanRequestSucceeded)
            {
                paperSizeFullColorLowSize = controller.GetVectorValueSafe(KMProperty.PAPER_SIZE_FULLCOLOR_LOWSIZE, LOG);
                paperSizeFullColorMiddleSize = controller.GetVectorValueSafe(KMProperty.PAPER_SIZE_FULLCOLOR_MIDDLESIZE, LOG);
                paperSizeFullColorHighSize = controller.GetVectorValueSafe(KMProperty.PAPER_SIZE_FULLCOLOR_BIGSIZE, LOG);

                // The sum is built only when all three bands exist. If one is null, the others are
                // still written below, but colorValue stays null and the per-size totals are not
                // set.
                if (paperSizeFullColorLowSize != null && paperSizeFullColorMiddleSize != null && paperSizeFullColorHighSize != null)
                {
                    // Copied so the low-band vector stays unchanged for its own per-size fields
                    // below.
                    colorValue = new ArrayList(paperSizeFullColorLowSize);

                    // Middle and high are read at the low vector's indexes. Example: for A4 at
                    // index 2, low 5, middle 7 and big 1 give colorValue[2] = 13.
                    // GetValueByMediaName's negative check then applies to this sum, not to each
                    // band.
                    for (int i = 0; i < colorValue.Count; i++)
                    {
                        int value = Convert.ToInt32(colorValue[i]);
                        value += Convert.ToInt32(paperSizeFullColorMiddleSize[i]);
                        value += Convert.ToInt32(paperSizeFullColorHighSize[i]);
                        colorValue[i] = value;
                    }
                }
            }
            else
                colorValue = controller.GetVectorValueSafe(KMProperty.PAPER_SIZE_FULLCOLOR_COMMON, LOG);

            // The band fields can only be written on the probe-success path, because the band
            // vectors stay null otherwise.
            if (paperSizeFullColorLowSize != null)
            {
                result.A3FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeA3Key);
                result.A3FullColorLowFlag = true;

                result.A4FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeA4Key);
                result.A4FullColorLowFlag = true;

                result.A5FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeA5Key);
                result.A5FullColorLowFlag = true;

                result.B4FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeB4Key);
                result.B4FullColorLowFlag = true;

                result.B5FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeB5Key);
                result.B5FullColorLowFlag = true;

                result.Banner1FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeBanner1Key);
                result.Banner1FullColorLowFlag = true;

                result.Banner2FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeBanner2Key);
                result.Banner2FullColorLowFlag = true;

                result.FolioFullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeFolioKey);
                result.FolioFullColorLowFlag = true;

                result.LedgerFullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeLedgerKey);
                result.LedgerFullColorLowFlag = true;

                result.LegalFullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeLegalKey);
                result.LegalFullColorLowFlag = true;

                result.LetterFullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeLetterKey);
                result.LetterFullColorLowFlag = true;

                result.Other1FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeOther1Key);
                result.Other1FullColorLowFlag = true;

                result.Other2FullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeOther2Key);
                result.Other2FullColorLowFlag = true;

                result.StatementFullColorLow = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorLowSize, PaperSizeStatementKey);
                result.StatementFullColorLowFlag = true;
            }

            if (paperSizeFullColorMiddleSize != null)
            {
                result.A3FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeA3Key);
                result.A3FullColorMiddleFlag = true;

                result.A4FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeA4Key);
                result.A4FullColorMiddleFlag = true;

                result.A5FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeA5Key);
                result.A5FullColorMiddleFlag = true;

                result.B4FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeB4Key);
                result.B4FullColorMiddleFlag = true;

                result.B5FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeB5Key);
                result.B5FullColorMiddleFlag = true;

                result.Banner1FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeBanner1Key);
                result.Banner1FullColorMiddleFlag = true;

                result.Banner2FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeBanner2Key);
                result.Banner2FullColorMiddleFlag = true;

                result.FolioFullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeFolioKey);
                result.FolioFullColorMiddleFlag = true;

                result.LedgerFullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeLedgerKey);
                result.LedgerFullColorMiddleFlag = true;

                result.LegalFullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeLegalKey);
                result.LegalFullColorMiddleFlag = true;

                result.LetterFullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeLetterKey);
                result.LetterFullColorMiddleFlag = true;

                result.Other1FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeOther1Key);
                result.Other1FullColorMiddleFlag = true;

                result.Other2FullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeOther2Key);
                result.Other2FullColorMiddleFlag = true;

                result.StatementFullColorMiddle = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorMiddleSize, PaperSizeStatementKey);
                result.StatementFullColorMiddleFlag = true;
            }

            if (paperSizeFullColorHighSize != null)
            {
                result.A3FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeA3Key);
                result.A3FullColorHighFlag = true;

                result.A4FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeA4Key);
                result.A4FullColorHighFlag = true;

                result.A5FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeA5Key);
                result.A5FullColorHighFlag = true;

                result.B4FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeB4Key);
                result.B4FullColorHighFlag = true;

                result.B5FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeB5Key);
                result.B5FullColorHighFlag = true;

                result.Banner1FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeBanner1Key);
                result.Banner1FullColorHighFlag = true;

                result.Banner2FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeBanner2Key);
                result.Banner2FullColorHighFlag = true;

                result.FolioFullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeFolioKey);
                result.FolioFullColorHighFlag = true;

                result.LedgerFullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeLedgerKey);
                result.LedgerFullColorHighFlag = true;

                result.LegalFullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeLegalKey);
                result.LegalFullColorHighFlag = true;

                result.LetterFullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeLetterKey);
                result.LetterFullColorHighFlag = true;

                result.Other1FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeOther1Key);
                result.Other1FullColorHighFlag = true;

                result.Other2FullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeOther2Key);
                result.Other2FullColorHighFlag = true;

                result.StatementFullColorHigh = GetValueByMediaName(paperSizeNamesResult, paperSizeFullColorHighSize, PaperSizeStatementKey);
                result.StatementFullColorHighFlag = true;
            }

            // Holds either the band sum or the common full-colour vector, depending on the probe.
            if (colorValue != null)
            {
                result.A3FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeA3Key);
                result.A3FullColorFlag = true;

                result.A4FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeA4Key);
                result.A4FullColorFlag = true;

                result.A5FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeA5Key);
                result.A5FullColorFlag = true;

                result.B4FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeB4Key);
                result.B4FullColorFlag = true;

                result.B5FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeB5Key);
                result.B5FullColorFlag = true;

                result.Banner1FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeBanner1Key);
                result.Banner1FullColorFlag = true;

                result.Banner2FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeBanner2Key);
                result.Banner2FullColorFlag = true;

                result.FolioFullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeFolioKey);
                result.FolioFullColorFlag = true;

                result.LedgerFullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeLedgerKey);
                result.LedgerFullColorFlag = true;

                result.LegalFullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeLegalKey);
                result.LegalFullColorFlag = true;

                result.LetterFullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeLetterKey);
                result.LetterFullColorFlag = true;

                result.Other2FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeOther2Key);
                result.Other2FullColorFlag = true;

                result.Other1FullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeOther1Key);
                result.Other1FullColorFlag = true;

                result.StatementFullColor = GetValueByMediaName(paperSizeNamesResult, colorValue, PaperSizeStatementKey);
                result.StatementFullColorFlag = true;
            }

            // Read for every colour device, whatever the probe result.
            var singleColors = controller.GetVectorValueSafe(KMProperty.PAPER_SIZE_SINGLECOLOR_COMMON, LOG);
            if (singleColors != null)
            {
                result.A3SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeA3Key);
                result.A3SingleColorFlag = true;

                result.A4SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeA4Key);
                result.A4SingleColorFlag = true;

                result.A5SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeA5Key);
                result.A5SingleColorFlag = true;

                result.B4SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeB4Key);
                result.B4SingleColorFlag = true;

                result.B5SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeB5Key);
                result.B5SingleColorFlag = true;

                result.Banner2SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeBanner2Key);
                result.Banner2SingleColorFlag = true;

                result.Banner1SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeBanner1Key);
                result.Banner1SingleColorFlag = true;

                result.FolioSingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeFolioKey);
                result.FolioSingleColorFlag = true;

                result.LedgerSingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeLedgerKey);
                result.LedgerSingleColorFlag = true;

                result.LegalSingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeLegalKey);
                result.LegalSingleColorFlag = true;

                result.LetterSingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeLetterKey);
                result.LetterSingleColorFlag = true;

                result.Other1SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeOther1Key);
                result.Other1SingleColorFlag = true;

                result.Other2SingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeOther2Key);
                result.Other2SingleColorFlag = true;

                result.StatementSingleColor = GetValueByMediaName(paperSizeNamesResult, singleColors, PaperSizeStatementKey);
                result.StatementSingleColorFlag = true;
            }
        }
    }

    /// <summary>
    /// Finds mediaName's position in mediaNames with a culture-sensitive, case-insensitive compare
    /// and returns the counter at the same position in results. Returns null when the name is
    /// absent or the counter is null or negative; the first matching name wins. Example: names [A4,
    /// Letter], results [1200, -1]: "a4" gives 1200, "Letter" gives null, "A5" gives null. results
    /// must be at least as long as the matched position, or the ArrayList indexer throws. A counter
    /// that Convert.ToInt32 cannot turn into an int also throws.
    /// </summary>
    private int? GetValueByMediaName(ArrayList mediaNames, ArrayList results, string mediaName)
    {
        int? value = null;

        for (int i = 0; i < mediaNames.Count; i++)
        {
            // ReSharper disable once PossibleNullReferenceException
            if (string.Compare(Convert.ToString(mediaNames[i]), mediaName, true) == 0)
            {
                var count = results[i];
                // A null counter stops the search instead of trying later names, so a duplicate
                // name further on is never reached.
                if (count == null)
                    break;

                value = Convert.ToInt32(count);
                // Negative counts are reported as null.
                if (value < 0)
                    value = null;

                break;
            }
        }

        return value;
    }
}
