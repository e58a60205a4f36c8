using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;
using System.Linq;
using VELRITIX.Utility.DomainModel.Device;
using NetGW.Worker.EvriZa.Services.Abstract;

namespace NetGW.Worker.EvriZa.Services.Counters
{
    /// <summary>
    /// Builds the counter request from the device's nullable counters. Every group that has no
    /// value at all is left null, so the partner system gets only the sections the device reports.
    /// </summary>
    public class CompetitorPostRequestConstructor : PostCounterRequestConstructor
    {

        /// <summary>
        /// AccountingCounter and DeviceLifeCounter are always sent as empty objects; only
        /// AccountingGeneralCounter carries values from the device.
        /// </summary>
        public override PostCountersRequest Construct(DeviceCountersGateway counters)
        {
            AccountingCounter accountingCounter = new AccountingCounter();
            DeviceLifeCounter deviceLifeCounter = new DeviceLifeCounter();

            AccountingGeneralCounter accountingGeneralCounter = new AccountingGeneralCounter
            {
                accounting_writing_counter = GetAccountingGeneralWriterCounter(counters),            // Print counters
                accounting_reading_counter = GetAccountingGeneralReadingCounter(counters),           // Scan counters
                accounting_fax_counter = GetAccountingGeneralFaxCounter(counters),                   // Fax counter
                accounting_extended_counter = GetAccountingGeneralExtendedCounter(counters)          // Extended counters
            };

            var result = new PostCountersRequest
            {
                AllCounterDetails = new AllCounterDetails()
                {
                    AccountingCounter = accountingCounter,
                    DeviceLifeCounter = deviceLifeCounter,
                    AccountingGeneralCounter = accountingGeneralCounter,
                }
            };

            return result;
        }


        /// <summary>
        /// Returns null unless at least one extended counter is set. Once any is set, the missing
        /// ones are sent as 0, because LongToUInt32 maps null to 0.
        /// </summary>
        private AccountingGeneralExtendedCounter GetAccountingGeneralExtendedCounter(DeviceCountersGateway counters)
        {
            // This list has to match the fields filled in below. A counter added there but not
            // here would be dropped whenever it is the only one present.
            if (counters.TotalLow != null || counters.TotalMiddle != null || counters.TotalHigh != null ||
                counters.UsageProfessionalTotal != null || counters.UsageProfessionalAccentTotal != null ||
                counters.UsageOfficeTotal != null || counters.UsageOfficeAccentTotal != null ||
                counters.OtherStapleTotal != null || counters.OtherConfigurationTotal != null ||
                counters.OtherLinearFeetTotal != null)
            {
                return new AccountingGeneralExtendedCounter()
                {
                    accounting_print_level1_pages_counter = LongToUInt32(counters.TotalLow),// pages Low Resolution 
                    accounting_print_level2_pages_counter = LongToUInt32(counters.TotalMiddle), // pages Middle Resolution
                    accounting_print_level3_pages_counter = LongToUInt32(counters.TotalHigh), // pages High Resolution
                    accounting_print_color_usage_professional_counter = LongToUInt32(counters.UsageProfessionalTotal), // Color Usages Professional
                    accounting_print_color_usage_professional_accent_counter = LongToUInt32(counters.UsageProfessionalAccentTotal), // Color Usages Professional Accent
                    accounting_print_color_usage_office_counter = LongToUInt32(counters.UsageOfficeTotal), // Color Usages Office
                    accounting_print_color_usage_office_accent_counter = LongToUInt32(counters.UsageOfficeAccentTotal), // Color Usages Office Accent
                    accounting_print_stapled_sets_counter = LongToUInt32(counters.OtherStapleTotal), // Stapled Sets
                    accounting_print_configration_counter = LongToUInt32(counters.OtherConfigurationTotal), // Configration
                    accounting_print_linear_feet_counter = LongToUInt32(counters.OtherLinearFeetTotal), // Linear Feet
                };
            }

            return null;
        }

        /// <summary>
        /// Same rule as the extended group: null when neither fax total is set, otherwise a missing
        /// side becomes 0.
        /// </summary>
        private AccountingGeneralFaxCounter GetAccountingGeneralFaxCounter(DeviceCountersGateway counters)
        {
            if (counters.OtherFaxSendTotal != null || counters.OtherFaxReceiveTotal != null)
            {
                return new AccountingGeneralFaxCounter
                {
                    accounting_fax_sent_counter = LongToUInt32(counters.OtherFaxSendTotal), // Fax sent pages
                    accounting_fax_received_counter = LongToUInt32(counters.OtherFaxReceiveTotal), // Fax received pages
                };
            }

            return null;
        }

        /// <summary>
        /// Six-value form for copy, printer, other and usage counters. Returns null only when all
        /// six are null. For example total=120 with everything else null gives total=120 and five
        /// zeros.
        /// </summary>
        private AccountingGeneralCounterType GetAccountingGeneralWriterCounter(long? total, long? blackAndWhite, long? colorTotal, long? fullColor, long? twoColor, long? singleColor)
        {
            if (total != null || blackAndWhite != null || colorTotal != null || fullColor != null || twoColor != null || singleColor != null)
            {
                return new AccountingGeneralCounterType
                {
                    total = LongToUInt32(total),
                    black_and_white = LongToUInt32(blackAndWhite),
                    color_total = LongToUInt32(colorTotal),
                    full_color = LongToUInt32(fullColor),
                    two_color = LongToUInt32(twoColor),
                    single_color = LongToUInt32(singleColor),
                };
            }
            return null;
        }

        /// <summary>
        /// Seven-value form with duplex, used for the total, large and double-click groups. A
        /// device that reports only duplex still produces an object.
        /// </summary>
        private AccountingGeneralCounterType GetAccountingGeneralWriterCounter(long? total, long? blackAndWhite, long? colorTotal, long? fullColor, long? twoColor, long? singleColor, long? duplex)
        {
            if (total != null || blackAndWhite != null || colorTotal != null || fullColor != null || twoColor != null || singleColor != null || duplex != null)
            {
                return new AccountingGeneralCounterType
                {
                    total = LongToUInt32(total),
                    black_and_white = LongToUInt32(blackAndWhite),
                    color_total = LongToUInt32(colorTotal),
                    full_color = LongToUInt32(fullColor),
                    two_color = LongToUInt32(twoColor),
                    single_color = LongToUInt32(singleColor),
                    duplex = LongToUInt32(duplex)
                };
            }
            return null;
        }

        /// <summary>
        /// Three-value form for fax, development and all scan groups, which carry no colour
        /// breakdown. The unset colour fields keep their type defaults.
        /// </summary>
        private AccountingGeneralCounterType GetAccountingGeneralWriterCounter(long? total, long? blackAndWhite, long? colorTotal)
        {
            if (total != null || blackAndWhite != null || colorTotal != null)
            {
                return new AccountingGeneralCounterType
                {
                    total = LongToUInt32(total),
                    black_and_white = LongToUInt32(blackAndWhite),
                    color_total = LongToUInt32(colorTotal)
                };
            }
            return null;
        }

        /// <summary>
        /// Overload resolution picks the three-, six- or seven-value builder from the number of
        /// arguments. Moving a counter into another call changes which fields get sent.
        /// </summary>
        private AccountingGeneralWriterCounter GetAccountingGeneralWriterCounter(DeviceCountersGateway counters)
        {
            AccountingGeneralWriterCounter accountingGeneralWriterCounter = new AccountingGeneralWriterCounter
            {
                accounting_print_copy_counter = GetAccountingGeneralWriterCounter(counters.TotalCopierPagesResult, counters.CopierBlackAndWhite, counters.CopierSum, counters.CopierFullColor, counters.CopierTwoColor, counters.CopierSingleColor),
                accounting_print_printer_counter = GetAccountingGeneralWriterCounter(counters.TotalPrintedPagesResult, counters.PrinterBlackAndWhite, counters.PrinterSum, counters.PrinterFullColor, counters.PrinterTwoColor, counters.PrinterSingleColor),
                accounting_print_fax_counter = GetAccountingGeneralWriterCounter(counters.FaxTotal, counters.FaxBlackAndWhite, counters.FaxSum),
                accounting_print_other_counter = GetAccountingGeneralWriterCounter(counters.OtherTotal, counters.OtherBlackAndWhite, counters.OtherSum, counters.OtherFullColor, counters.OtherTwoColor, counters.OtherSingleColor),
                accounting_print_total_counter = GetAccountingGeneralWriterCounter(counters.TotalTotal, counters.TotalBlackWhiteResult, counters.TotalSum, counters.TotalFullColorResult, counters.TotalTwoColor, counters.TotalSingleColorResult, counters.DuplexTotal),
                accounting_print_large_counter = GetAccountingGeneralWriterCounter(counters.LargeTotal, counters.LargeBlackAndWhite, counters.LargeSum, counters.LargeFullColor, counters.LargeTwoColor, counters.LargeSingleColor, counters.DuplexLarge),
                accounting_print_double_click_counter = GetAccountingGeneralWriterCounter(counters.OtherDoubleClickTotal, counters.OtherDoubleClickBlackAndWhite, counters.OtherDoubleClickSum, counters.OtherDoubleClickFullColor, counters.OtherDoubleClickTwoColor, counters.OtherDoubleClickSingleColor, counters.DuplexDoubleClick),
                accounting_print_usage_counter = GetAccountingGeneralWriterCounter(counters.UsagePrintTotal, counters.UsagePrintBlackAndWhite, counters.UsagePrintSum, counters.UsagePrintFullColor, counters.UsagePrintTwoColor, counters.UsagePrintSingleColor),
                accounting_print_developments_counter = GetAccountingGeneralWriterCounter(counters.OtherDevelopTotal, counters.OtherDevelopBlackAndWhite, counters.OtherDevelopSum)
            };

            // Collapses the whole print section to null when no sub-group produced a value. This
            // check must list every property set above.
            if (accountingGeneralWriterCounter.accounting_print_copy_counter is null &&
                accountingGeneralWriterCounter.accounting_print_printer_counter is null &&
                accountingGeneralWriterCounter.accounting_print_fax_counter is null &&
                accountingGeneralWriterCounter.accounting_print_other_counter is null &&
                accountingGeneralWriterCounter.accounting_print_total_counter is null &&
                accountingGeneralWriterCounter.accounting_print_large_counter is null &&
                accountingGeneralWriterCounter.accounting_print_double_click_counter is null &&
                accountingGeneralWriterCounter.accounting_print_usage_counter is null &&
                accountingGeneralWriterCounter.accounting_print_developments_counter is null)
            {
                // When there no counters
                return null;
            }

            return accountingGeneralWriterCounter;
        }

        /// <summary>
        /// Same pattern for the scan counters, all built with the three-value form.
        /// </summary>
        private AccountingGeneralReadingCounter GetAccountingGeneralReadingCounter(DeviceCountersGateway counters)
        {
            AccountingGeneralReadingCounter accountingGeneralReadingCounter = new AccountingGeneralReadingCounter
            {
                accounting_scan_copy_counter = GetAccountingGeneralWriterCounter(counters.CopierTotalScaned, counters.ScannedCopierBlackAndWhite, counters.ScannedCopierSum),
                accounting_scan_fax_counter = GetAccountingGeneralWriterCounter(counters.FaxTotalScaned, counters.ScannedFaxBlackAndWhite, counters.ScannedFaxSum),
                accounting_scan_email_counter = GetAccountingGeneralWriterCounter(counters.ScannedEmailTotal, counters.ScannedEmailBlackAndWhite, counters.ScannedEmailSum),
                accounting_scan_net_counter = GetAccountingGeneralWriterCounter(counters.ScannedNetTotal, counters.ScannedNetBlackAndWhite, counters.ScannedNetSum),
                accounting_scan_total_counter = GetAccountingGeneralWriterCounter(counters.TotalScannedPagesResult, counters.ScannedTotalBlackAndWhite, counters.ScannedTotalSum),
                accounting_scan_usage_counter = GetAccountingGeneralWriterCounter(counters.UsageScanTotal, counters.UsageScanBlackAndWhite, counters.UsageScanSum),
            };

            // Every scan sub-group must be null for the section to be dropped.
            if (accountingGeneralReadingCounter.accounting_scan_copy_counter is null &&
                accountingGeneralReadingCounter.accounting_scan_fax_counter is null &&
                accountingGeneralReadingCounter.accounting_scan_email_counter is null &&
                accountingGeneralReadingCounter.accounting_scan_net_counter is null &&
                accountingGeneralReadingCounter.accounting_scan_total_counter is null &&
                accountingGeneralReadingCounter.accounting_scan_usage_counter is null)
            {
                // When there no counters
                return null;
            }

            return accountingGeneralReadingCounter;
        }
    }

    public class JalrovikPostRequestConstructor : PostCounterRequestConstructor
    {
    }

    /// <summary>
    /// Picks the request builder for a device from the data store. The Jalrovik builder has no body
    /// of its own and relies on the base behaviour.
    /// </summary>
    public class PostRequestConstructorFactory
    {
        public static PostCounterRequestConstructor GetPostRequestConstructor(string deviceId)
        {
            IDeviceDataAccess dataAccess = IoC.Instance().Get<IDeviceDataAccess>();
            bool isJalrovikDevice = dataAccess.IsJalrovikDevice(deviceId);
            // First() throws when the store returns no base info for the id, so the device must
            // already be known.
            bool isUsbDevice = dataAccess.GetDeviceBaseInfoLight(new[] { deviceId })
                .First()
                .IsLocalDeviceAgent;

            IoC.Instance().Get<ILogger<VelvirelIntegrationCountersService>>().LogDebug(
                "PostCounterRequestConstructor isJalrovikDevice={0}. IsUsbDevice={1}", isJalrovikDevice, isUsbDevice);

            // Local (USB) agent devices always use the competitor builder, even when they are
            // Jalrovik devices.
            if (!isJalrovikDevice || isUsbDevice)
                return new CompetitorPostRequestConstructor();

            return new JalrovikPostRequestConstructor();
        }
    }
}
