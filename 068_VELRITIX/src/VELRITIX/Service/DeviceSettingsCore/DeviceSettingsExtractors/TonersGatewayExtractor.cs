/*
 * Builds a TonersGateway for one device by taking the base toner extraction and adding fallback
 * toner names, a reporting period and six per-colour counters. The counters are read from the same
 * result dictionary the base uses. PropertiesToExtract tells callers which property ids that
 * dictionary must hold, so it is read before ExtractProperties runs. Each counter vector is read
 * the same way: one element fills only the black field, four elements fill cyan, magenta, yellow
 * and black in that order, and every raw value is divided by ten. Period dates are parsed from
 * text into Unix seconds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Utility.Common.NullSafe;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    /// <summary>
    /// This Object is responsible on the extracting of toners gateway object.
    /// </summary>
    public class TonersGatewayExtractor : TonersExtractor<TonersGateway>
    {
        #region Private Members

        /// <summary>
        /// Lazy initialization of ILogger
        /// </summary>
        private readonly Lazy<ILogger<TonersGatewayExtractor>> _logger = IoC.Instance().
                                            GetLazy<ILogger<TonersGatewayExtractor>>();

        /// <summary>
        /// generator for each of the logger object
        /// </summary>
        private ILogger<TonersGatewayExtractor> logger => _logger.Value;

        /// <summary>
        /// The invariant culture is always passed with this format, so "/" matches a literal slash,
        /// MM is the month, HH is a 24-hour hour and no seconds are expected.
        /// </summary>
        private const string dateFormat = "yyyy/MM/dd HH:mm";

        /// <summary>
        /// Divisor applied to the raw counter values.
        /// </summary>
        private const int loopCounter = 10;

        /// <summary>
        /// Properties extracted by this extractor in addition to the base ones.
        /// </summary>
        private static readonly HashSet<int> propertiesToExtract = new HashSet<int>()
        {
            (int)SystemProperty.PeriodStartDate,
            (int)SystemProperty.PeriodEndDate,
            (int)GenProperty.CopyTotalAverage,
            (int)GenProperty.PrinterTotalAverage,
            (int)GenProperty.FaxTotalAverage,
            (int)GenProperty.CopyTotalUsage,
            (int)GenProperty.PrinterTotalUsage,
            (int)GenProperty.FaxTotalUsage
        };

        /// <summary>
        /// Whether the device is a color device.
        /// </summary>
        private bool isColor { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// This Constructor assigns controller object 
        /// of type IDeviceController and ip.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="ip"></param>
        /// <param name="isColor"></param>
        public TonersGatewayExtractor(IDeviceController controller, string ip, bool? isColor)
            : base(controller, ip, isColor)
        {
            // A null flag leaves isColor at false, so a device whose colour mode is unknown gets
            // only the black fallback name.
            if (isColor.HasValue)
            {
                this.isColor = isColor.Value;
            }
        }

        #endregion

        #region Public Methods

        public override HashSet<int> PropertiesToExtract
        {
            get
            {
                // The set is static, so every instance shares it and this getter keeps adding the
                // base ids to it. UnionWith skips ids already present, so repeated reads don't
                // duplicate entries. The same set object is returned each time, so a caller that
                // changes it changes it for all extractors.
                propertiesToExtract.UnionWith(base.PropertiesToExtract);

                return propertiesToExtract;
            }
        }

        /// <summary>
        /// Extract Properties
        /// </summary>
        /// <param name="result">result dictionary</param>
        /// <returns>TonerGateway object</returns>
        public override TonersGateway ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            // If the base returns null, an empty object is used instead, so the period and counter
            // fields can still be filled.
            TonersGateway tonersGateway = base.ExtractProperties(result) ?? new TonersGateway();

            // The fallback is used only when the base left the name null or empty. A name the
            // device reported is kept.
            tonersGateway.BlackTonerName = string.IsNullOrEmpty(tonersGateway.BlackTonerName) ? "Black Container" : tonersGateway.BlackTonerName;

            // Cyan, magenta and yellow fallbacks are set only for colour devices. On monochrome
            // devices those names stay as the base left them.
            if (this.isColor == true)
            {
                tonersGateway.CyanTonerName = string.IsNullOrEmpty(tonersGateway.CyanTonerName) ? "Cyan Container" : tonersGateway.CyanTonerName;
                tonersGateway.MagentaTonerName = string.IsNullOrEmpty(tonersGateway.MagentaTonerName) ? "Magenta Container" : tonersGateway.MagentaTonerName;
                tonersGateway.YellowTonerName = string.IsNullOrEmpty(tonersGateway.YellowTonerName) ? "Yellow Container" : tonersGateway.YellowTonerName;
            }

            // These two ids and the six counter ids come from the static set exposed through
            // PropertiesToExtract. They are present in the result only if the caller requested
            // that set.
            string periodStartDate = controller.GetStringProperty(result, (int)SystemProperty.PeriodStartDate);
            string periodEndDate = controller.GetStringProperty(result, (int)SystemProperty.PeriodEndDate);
            // Each vector may be null when the property is missing, and the null checks below then
            // skip it.
            var copyTotalAverageArray = controller.GetVectorValue(result, (int)GenProperty.CopyTotalAverage, logger);
            var printTotalAverageArray = controller.GetVectorValue(result, (int)GenProperty.PrinterTotalAverage, logger);
            var faxTotalAverageArray = controller.GetVectorValue(result, (int)GenProperty.FaxTotalAverage, logger);
            var copyTotalUsageArray = controller.GetVectorValue(result, (int)GenProperty.CopyTotalUsage, logger);
            var printTotalUsageArray = controller.GetVectorValue(result, (int)GenProperty.PrinterTotalUsage, logger);
            var faxTotalUsageArray = controller.GetVectorValue(result, (int)GenProperty.FaxTotalUsage, logger);

            // A string that does not match dateFormat still reaches TimeConverter and results in
            // null being stored. Only a null or empty string leaves the field untouched.
            if (!string.IsNullOrEmpty(periodStartDate))
            {
                tonersGateway.PeriodStartDate = TimeConverter(periodStartDate, dateFormat, CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrEmpty(periodEndDate))
            {
                tonersGateway.PeriodEndDate = TimeConverter(periodEndDate, dateFormat, CultureInfo.InvariantCulture);
            }

            // Copy Total Average
            if (copyTotalAverageArray != null)
            {
                // The element count picks the layout. One element means a black-only total. Four
                // elements are cyan, magenta, yellow and black in that order. Any other count
                // leaves all copy average fields as they were.
                if (copyTotalAverageArray!.Count == 1)
                {
                    // Integer division truncates, for example a raw 1234 becomes 123 and a raw 9
                    // becomes 0. A null element stays null through the lifted division.
                    tonersGateway.CopyBlackTotalAvg = (long?)((int?)copyTotalAverageArray![0] / loopCounter);
                }
                else if (copyTotalAverageArray!.Count == 4)
                {
                    // Black is the last of the four elements, unlike the one-element case where it
                    // is the first.
                    tonersGateway.CopyCyanAvg = (long?)((int?)copyTotalAverageArray![0] / loopCounter);
                    tonersGateway.CopyMagentaAvg = (long?)((int?)copyTotalAverageArray![1] / loopCounter);
                    tonersGateway.CopyYellowAvg = (long?)((int?)copyTotalAverageArray![2] / loopCounter);
                    tonersGateway.CopyBlackTotalAvg = (long?)((int?)copyTotalAverageArray![3] / loopCounter);
                }
            }

            // Printer Total Average
            if (printTotalAverageArray != null)
            {
                // Same layout rule as the copy averages: one element is black only, four are cyan,
                // magenta, yellow, black, and other counts are ignored.
                if (printTotalAverageArray!.Count == 1)
                {
                    tonersGateway.PrinterBlackTotalAvg = (long?)((int?)printTotalAverageArray![0] / loopCounter);
                }
                else if (printTotalAverageArray!.Count == 4)
                {
                    tonersGateway.PrinterCyanAvg = (long?)((int?)printTotalAverageArray![0] / loopCounter);
                    tonersGateway.PrinterMagentaAvg = (long?)((int?)printTotalAverageArray![1] / loopCounter);
                    tonersGateway.PrinterYellowAvg = (long?)((int?)printTotalAverageArray![2] / loopCounter);
                    tonersGateway.PrinterBlackTotalAvg = (long?)((int?)printTotalAverageArray![3] / loopCounter);
                }
            }

            // Fax Total Average
            if (faxTotalAverageArray != null)
            {
                // The fax vector follows the same one-or-four layout, and each value is truncated
                // by the division by ten.
                if (faxTotalAverageArray!.Count == 1)
                {
                    tonersGateway.FaxBlackTotalAvg = (long?)((int?)faxTotalAverageArray![0] / loopCounter);
                }
                else if (faxTotalAverageArray!.Count == 4)
                {
                    tonersGateway.FaxCyanAvg = (long?)((int?)faxTotalAverageArray![0] / loopCounter);
                    tonersGateway.FaxMagentaAvg = (long?)((int?)faxTotalAverageArray![1] / loopCounter);
                    tonersGateway.FaxYellowAvg = (long?)((int?)faxTotalAverageArray![2] / loopCounter);
                    tonersGateway.FaxBlackTotalAvg = (long?)((int?)faxTotalAverageArray![3] / loopCounter);
                }
            }

            // Copy Total Usage
            if (copyTotalUsageArray != null)
            {
                // From here on the same layout and division apply to the usage totals instead of
                // the averages.
                if (copyTotalUsageArray!.Count == 1)
                {
                    tonersGateway.CopyBlackTotalUsage = (long?)((int?)copyTotalUsageArray![0] / loopCounter);
                }
                else if (copyTotalUsageArray!.Count == 4)
                {
                    tonersGateway.CopyCyanUsage = (long?)((int?)copyTotalUsageArray![0] / loopCounter);
                    tonersGateway.CopyMagentaUsage = (long?)((int?)copyTotalUsageArray![1] / loopCounter);
                    tonersGateway.CopyYellowUsage = (long?)((int?)copyTotalUsageArray![2] / loopCounter);
                    tonersGateway.CopyBlackTotalUsage = (long?)((int?)copyTotalUsageArray![3] / loopCounter);
                }
            }

            // Printer Total Usage
            if (printTotalUsageArray != null)
            {
                // A vector with, for example, two or three elements matches neither branch, so the
                // printer usage fields keep their earlier values.
                if (printTotalUsageArray!.Count == 1)
                {
                    tonersGateway.PrinterBlackTotalUsage = (long?)((int?)printTotalUsageArray![0] / loopCounter);
                }
                else if (printTotalUsageArray!.Count == 4)
                {
                    tonersGateway.PrinterCyanUsage = (long?)((int?)printTotalUsageArray![0] / loopCounter);
                    tonersGateway.PrinterMagentaUsage = (long?)((int?)printTotalUsageArray![1] / loopCounter);
                    tonersGateway.PrinterYellowUsage = (long?)((int?)printTotalUsageArray![2] / loopCounter);
                    tonersGateway.PrinterBlackTotalUsage = (long?)((int?)printTotalUsageArray![3] / loopCounter);
                }
            }

            // Fax Total Usage
            if (faxTotalUsageArray != null)
            {
                // Fax usage is the last counter. With four elements, index 3 is the black total.
                if (faxTotalUsageArray!.Count == 1)
                {
                    tonersGateway.FaxBlackTotalUsage = (long?)((int?)faxTotalUsageArray![0] / loopCounter);
                }
                else if (faxTotalUsageArray!.Count == 4)
                {
                    tonersGateway.FaxCyanUsage = (long?)((int?)faxTotalUsageArray![0] / loopCounter);
                    tonersGateway.FaxMagentaUsage = (long?)((int?)faxTotalUsageArray![1] / loopCounter);
                    tonersGateway.FaxYellowUsage = (long?)((int?)faxTotalUsageArray![2] / loopCounter);
                    tonersGateway.FaxBlackTotalUsage = (long?)((int?)faxTotalUsageArray![3] / loopCounter);
                }
            }

            // Properties not covered above keep whatever the base extraction set on the object.
            return tonersGateway;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// time converter at the <see cref="dateFormat"/> to unix format
        /// </summary>
        /// <param name="time">date time representation</param>
        /// <param name="dtFormat">the date fromat we expected</param>
        /// <param name="cultureInfo">culture info</param>
        /// <returns></returns>
        private static long? TimeConverter(string time, string dtFormat, CultureInfo cultureInfo)
        {
            // Starts as null, so any parse failure returns null rather than throwing.
            long? retConvertedDate = default(long?);

            DateTime result;
            // DateTimeStyles.None gives a DateTime whose Kind is Unspecified, and the exact format
            // rejects strings that include seconds or a different separator.
            if (DateTime.TryParseExact(time, dtFormat, cultureInfo, DateTimeStyles.None, out result))
            {
                // With an Unspecified Kind, this DateTimeOffset constructor applies the local
                // machine's offset, so the parsed text is treated as local time.
                DateTimeOffset offset = new DateTimeOffset(result);

                // The result counts whole seconds since the Unix epoch in UTC, so two machines in
                // different time zones give different values for the same text.
                retConvertedDate = offset.ToUnixTimeSeconds();
            }

            // Null means the text did not match dtFormat. The caller assigns this value directly.
            return retConvertedDate;
        }
        #endregion
    }
}
