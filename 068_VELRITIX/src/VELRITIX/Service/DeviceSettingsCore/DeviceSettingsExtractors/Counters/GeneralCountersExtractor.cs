/*
 * Reads page and scan counters from a device into a new T. It first uses the given controller and,
 * if that throws, tries again through a second controller created lazily from a copy of the
 * adaptor parameters. CollectFunctionBasedCounters fills the print, copy and colour totals, then
 * works out black-and-white counts from one vector read or, when that read yields null, from
 * separate legacy reads and sums. CollectFunctionBasedScannedResults adds the scan totals. On a
 * gateway feature set outside polling, the first failure is rethrown rather than retried.
 */
using System;
using System.Collections;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Counters
{
    public class GeneralCountersExtractor<T> : DevicePropertiesHelper, IDevicePropertiesExtractor<T>
       where T : DeviceCounters, new()
    {
        private readonly Lazy<ILogger<GeneralCountersExtractor<T>>> _lazyLogger = IoC.Instance().GetLazy<ILogger<GeneralCountersExtractor<T>>>();
        private ILogger<GeneralCountersExtractor<T>> _logger => _lazyLogger.Value;

        /// <summary>
        /// Evaluated once for each closed generic type, when that type is first used, so later
        /// changes in feature state are not seen here.
        /// </summary>
        protected static readonly bool IsGateway = IoC.Instance().Get<OBROVIK.Utility.FeatureSupport.IFeatureStateProvider>().GetFeatureState().FeatureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.Gateway;

        internal const int CollectionModeDefault = 0;
        internal const int CollectionModeFunction = 1;
        internal const int CollectionModeSnmp = 2;
        internal const int CollectionModeBoth = 3;

        protected bool isColored;
        protected bool isPolling;

        /// <summary>
        /// Holds the last vector read from the device; each call of CollectFunctionBasedCounters
        /// replaces it, with null when the read yields nothing.
        /// </summary>
        protected ArrayList blackAndWhiteResult = null;

        protected DeviceAdaptorParams adaptorParams;
        /// <summary>
        /// Created on first access in TryGetDeviceCountersViaSnmp and reused for every later
        /// fallback by this instance; an exception thrown while creating it is cached by Lazy and
        /// thrown again on later access.
        /// </summary>
        protected Lazy<IDeviceController> LazySnmpDeviceController = null;


        public GeneralCountersExtractor(IDeviceController controller, string ip, DeviceAdaptorParams adaptorParams, bool? IsColor, bool isPolling = false) : base(controller, ip)
        {
            this.adaptorParams = adaptorParams;
            this.LazySnmpDeviceController = new Lazy<IDeviceController>(CreateSnmpDeviceController);

            // A null IsColor counts as monochrome, which matters only in the legacy branch when
            // the black-and-white total is missing.
            isColored = IsColor.GetValueOrDefault();
            this.isPolling = isPolling;
        }

        /// <summary>
        /// pollingJobOperation is not read here. Both catch blocks behave the same way: they log,
        /// rethrow on a gateway outside polling, and otherwise try again through the second
        /// controller with the partly filled result.
        /// </summary>
        public virtual T ExtractProperties(bool? pollingJobOperation = null)
        {
            var result = new T();
            try
            {
                CollectFunctionBasedCounters(controller, isColored, result);
                CollectFunctionBasedScannedResults(controller, result);
                return result;
            }
            catch (DeviceControllerException dcex)
            {
                _logger.LogError("ExtractProperties Exception during collecting function based counters for ip [{0}] {1}", Ip, dcex.Message);

                if (IsGateway && !isPolling) throw;

                return TryGetDeviceCountersViaSnmp(result);
            }
            catch (Exception ex)
            {
                _logger.LogError("ExtractProperties Exception during collecting function based counters for ip [{0}] {1}", Ip, ex.Message);

                if (IsGateway && !isPolling) throw;

                return TryGetDeviceCountersViaSnmp(result);
            }
        }

        protected virtual void CollectFunctionBasedCounters(IDeviceController controller, bool isColored, DeviceCounters result)
        {
            _logger.LogDebug($"CollectFunctionBasedCounters(). Device IP: {controller.IpAddress} - isColored: {isColored}");

            int? intValue = null;

            // Each pair stores whether the read succeeded and the value it produced. intValue is
            // an out argument, so every call reassigns it and no earlier reading carries over.
            result.TotalCopierPagesResultFlag = controller.TryGetIntegerPropertySafe(5101, out intValue, _logger);
            result.TotalCopierPagesResult = intValue;

            result.TotalFullColorResultFlag = controller.TryGetIntegerPropertySafe(5039, out intValue, _logger);
            result.TotalFullColorResult = intValue;

            result.FullColorPrintedPagesLevel1Flag = controller.TryGetIntegerPropertySafe(5146, out intValue, _logger);
            result.FullColorPrintedPagesLevel1 = intValue;

            result.FullColorPrintedPagesLevel2Flag = controller.TryGetIntegerPropertySafe(5145, out intValue, _logger);
            result.FullColorPrintedPagesLevel2 = intValue;

            result.FullColorPrintedPagesLevel3Flag = controller.TryGetIntegerPropertySafe(5144, out intValue, _logger);
            result.FullColorPrintedPagesLevel3 = intValue;

            result.TotalSingleColorResultFlag = controller.TryGetIntegerPropertySafe(5038, out intValue, _logger);
            result.TotalSingleColorResult = intValue;

            result.TotalPrintedPagesResultFlag = controller.TryGetIntegerPropertySafe(5102, out intValue, _logger);
            result.TotalPrintedPagesResult = intValue;

            result.TotalScannedPagesResultFlag = controller.TryGetIntegerPropertySafe(5105, out intValue, _logger);
            result.TotalScannedPagesResult = intValue;

            result.TotalTotalFlag = controller.TryGetIntegerPropertySafe(5036, out intValue, _logger);
            result.TotalTotal = intValue;

            //  blackAndWhite [3] = printerBlackWhiteTotal
            blackAndWhiteResult = controller.GetVectorValueSafe(5178, _logger);

            // Indexes 0 to 2 are read without a length check, so a vector with fewer than three
            // elements throws and ends this pass like any other failure.
            if (blackAndWhiteResult != null)
            {
                if (blackAndWhiteResult[0] != null)
                {
                    result.CopierBlackAndWhite = Convert.ToInt32(blackAndWhiteResult[0]);
                    result.CopierBlackAndWhiteFlag = true;
                }
                if (blackAndWhiteResult[1] != null)
                {
                    result.PrinterBlackAndWhite = Convert.ToInt32(blackAndWhiteResult[1]);
                    result.PrinterBlackAndWhiteFlag = true;
                }
                if (blackAndWhiteResult[2] != null)
                {
                    result.FaxBlackAndWhite = Convert.ToInt32(blackAndWhiteResult[2]);
                    result.FaxBlackAndWhiteFlag = true;
                }
                // A fourth element is taken as the total. With only three, the total is the sum of
                // the parts present; for example, copier 100, printer 50 and no fax give 150.
                if (blackAndWhiteResult.Count > 3)
                {
                    if (blackAndWhiteResult[3] != null)
                    {
                        result.TotalBlackWhiteResult = Convert.ToInt32(blackAndWhiteResult[3]);
                        result.TotalBlackWhiteResultFlag = true;
                    }
                }
                else if (result.CopierBlackAndWhite != null || result.PrinterBlackAndWhite != null || result.FaxBlackAndWhite != null)
                {
                    result.TotalBlackWhiteResult = result.CopierBlackAndWhite.GetValueOrDefault() + result.PrinterBlackAndWhite.GetValueOrDefault() + result.FaxBlackAndWhite.GetValueOrDefault();
                    result.TotalBlackWhiteResultFlag = true;
                }
            }
            else
            {
                // XY08-1040 - For XY08 & Wisecore devices, above snmp call fails, written below block
                _logger.LogDebug("CollectFunctionBasedCounters(). Device IP: " + controller.IpAddress + " - XY08-1040: Get counters for older (WiseCore) model...");

                // This vector must hold exactly two items, printer first and copier second, the
                // reverse of the order read above; the (int?) casts unbox, so items that are not
                // boxed ints throw.
                var printerCopierCounters = controller.GetVectorValueSafe(10000136, _logger);
                if (printerCopierCounters != null && printerCopierCounters.Count == 2)
                {
                    result.PrinterBlackAndWhite = (int?)printerCopierCounters[0];
                    result.PrinterBlackAndWhiteFlag = true;
                    result.CopierBlackAndWhite = (int?)printerCopierCounters[1];
                    result.CopierBlackAndWhiteFlag = true;
                }

                result.FaxBlackAndWhiteFlag = controller.TryGetIntegerPropertySafe(5103, out intValue, _logger);
                result.FaxBlackAndWhite = intValue;

                result.TotalBlackWhiteResultFlag = controller.TryGetIntegerPropertySafe(5037, out intValue, _logger);
                result.TotalBlackWhiteResult = intValue;

                // When the device gives no total, monochrome devices reuse the overall, copier and
                // printer totals. Colour devices sum the three parts, counting missing ones as 0.
                // Either way the flag ends up true, even when the copied value is null.
                if (result.TotalBlackWhiteResult == null)
                {
                    if (!isColored)
                    {
                        //In case of black printers
                        result.TotalBlackWhiteResult = result.TotalTotal;
                        result.TotalBlackWhiteResultFlag = true;

                        result.CopierBlackAndWhite = result.TotalCopierPagesResult;
                        result.PrinterBlackAndWhite = result.TotalPrintedPagesResult;
                    }
                    else
                    {
                        // {PrinterBlackAndWhite + CopierBlackAndWhite + FaxBlackAndWhite}
                        result.TotalBlackWhiteResult = result.CopierBlackAndWhite.GetValueOrDefault() + result.PrinterBlackAndWhite.GetValueOrDefault() + result.FaxBlackAndWhite.GetValueOrDefault();
                    }
                    result.TotalBlackWhiteResultFlag = true;
                }
            }
        }

        /// <summary>
        /// Runs both collection steps again on the same object, so any field this pass does not
        /// assign keeps what the failed first pass wrote. Returns null, after logging, when this
        /// attempt also throws.
        /// </summary>
        protected virtual T TryGetDeviceCountersViaSnmp(T counters)
        {
            _logger.LogError("TryGetDeviceCountersViaSnmp. Collecting function based counters for ip [{0}]", Ip);
            try
            {
                CollectFunctionBasedCounters(LazySnmpDeviceController.Value, isColored, (DeviceCounters)counters);
                CollectFunctionBasedScannedResults(LazySnmpDeviceController.Value, (DeviceCounters)counters);
                return counters;
            }
            catch (DeviceControllerException dcex) { _logger.LogError("TryGetDeviceCountersViaSnmp Exception during collecting function based counters for ip [{0}] {1}", Ip, dcex.Message); }
            catch (Exception ex) { _logger.LogError("TryGetDeviceCountersViaSnmp Exception during collecting function based counters for ip [{0}] {1}", Ip, ex); }
            return null;
        }

        /// <summary>
        /// Fills the three scan counters with the same flag-and-value pattern as the page counters.
        /// </summary>
        private void CollectFunctionBasedScannedResults(IDeviceController controller, DeviceCounters counters)
        {
            int? intValue = null;

            counters.CopierTotalScanedFlag = controller.TryGetIntegerPropertySafe(5106, out intValue, _logger);
            counters.CopierTotalScaned = intValue;

            counters.FaxTotalScanedFlag = controller.TryGetIntegerPropertySafe(5118, out intValue, _logger);
            counters.FaxTotalScaned = intValue;

            counters.OtherTotalScanedFlag = controller.TryGetIntegerPropertySafe(5107, out intValue, _logger);
            counters.OtherTotalScaned = intValue;
        }

        private IDeviceController CreateSnmpDeviceController()
        {
            _logger.LogDebug("CreateSnmpDeviceController ip [{0}]", Ip);
            // Cloning keeps the caller's adaptorParams unchanged; the firmware version is cleared
            // only for the controller built here.
            var adaptorParams = this.adaptorParams.Clone();
            adaptorParams.SystemFirmwareVersion = string.Empty;
            return DeviceController.GetController(adaptorParams);
        }
    }
}
