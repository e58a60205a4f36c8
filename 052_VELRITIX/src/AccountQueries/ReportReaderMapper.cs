/*
 * Maps rows of already executed IDataReader queries onto report objects. These cover report
 * templates with their schedule and range settings, generated reports, id lists, lookup
 * dictionaries, and per-device counter, property, error and toner rows. The template mappers call
 * Read once and return a default object when no row exists. List and dictionary readers loop until
 * Read returns false. Shared private helpers do the conversions: GetRangeParameters builds range
 * settings from date and day columns, TransformTonerValue normalises toner levels, and the
 * Transform overloads join JSON tag lists or localise toner colours through the static Localizer.
 * ReadAccountsListReports alone merges several rows into one object per account.
 */
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DeviceQueries2;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum;

namespace AccountQueries
{
    /// <summary>
    /// Holds only static methods and one static field, so no per-call state survives between calls.
    /// Every method takes a reader the caller has already executed and owns, and none of them
    /// closes or disposes it. Methods that call Read consume rows themselves. MapReport,
    /// MapReportDetails, ReadRecipient and GetRangeParameters instead read whatever row the reader
    /// is already positioned on.
    /// </summary>
    class ReportReaderMapper
    {
        /// <summary>
        /// Resolved from the IoC container once, when the class is first initialised, and shared by
        /// every call to the TonerColor overload of Transform. An ILocalizer must therefore be
        /// registered before this class is first used.
        /// </summary>
        private static readonly ILocalizer Localizer = IoC.Instance().Get<ILocalizer>();

        /// <summary>
        /// Reads at most one row. If the query returns nothing, the caller gets a new
        /// ReportTemplate holding only its constructor defaults rather than null, so callers must
        /// detect an absent template from those default values.
        /// </summary>
        internal static ReportTemplate MapReportTemplate(IDataReader reader)
        {
            ReportTemplate result = new ReportTemplate();
            // Read is called once, so any further rows in the result are ignored.
            if (reader.Read())
            {
                result.Id = reader.GetInt32(reader.GetOrdinal("template_id"));
                result.TemplateName = reader.GetString(reader.GetOrdinal("template_name"));
                result.ReportName = reader.GetString(reader.GetOrdinal("report_name"));
                result.ReportTemplateType = reader.GetEnum<ReportTemplateType>("template_type");
                result.CustomTemplateId = reader.GetIntNullable("custom_template_id");
                result.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
                result.SourceType = reader.GetEnum<ReportSourceType>("source_type");

                result.ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency");

                // A null, empty or whitespace schedule column gives a fresh
                // ReportScheduleSettings, so blank text is never handed to the JSON parser; any
                // other text is parsed as JSON.
                string strSchedule = reader.GetStringNullable("schedule_settings");
                result.ReportScheduleSettings = string.IsNullOrWhiteSpace(strSchedule) ? new ReportScheduleSettings() : strSchedule.CreateFromJsonString<ReportScheduleSettings>();

                result.RangeType = reader.GetEnum<ReportRangeType>("range_type");
                // Range settings come from the same row through GetRangeParameters: dates are
                // labelled UTC, and day parameters are built only when a day column is set.
                result.RangeParameters = GetRangeParameters(reader);
                // is_auto_reset may be null, which leaves AutomaticCounterReset null rather than
                // false.
                result.AutomaticCounterReset = reader.GetBooleanNullable("is_auto_reset");
            }
            return result;
        }

        /// <summary>
        /// Same single-row pattern as MapReportTemplate, returning a default object on an empty
        /// result. This shape adds latest status, run and update dates and creator fields, but
        /// carries no template name, template type or range parameters.
        /// </summary>
        internal static ReportTemplateDetails MapReportTemplateDetails(IDataReader reader)
        {
            ReportTemplateDetails result = new ReportTemplateDetails();
            if (reader.Read())
            {
                result.Id = reader.GetInt32(reader.GetOrdinal("template_id"));
                result.ReportName = reader.GetString(reader.GetOrdinal("report_name"));
                result.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
                result.LatestStatus = reader.GetEnum<GenerationStatus>("latest_status");
                result.SourceType = reader.GetEnum<ReportSourceType>("source_type");
                result.ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency");
                // The schedule text is read here but parsed only at the end, with the same
                // blank-to-default rule as MapReportTemplate.
                string strSchedule = reader.GetStringNullable("schedule_settings");
                // LastRun, LastUpdate and NextReportDate stay DateTime values here.
                // ReadReportTemplateRows and MapReportTemplateDbModel instead turn dates into
                // milliseconds.
                result.LastRun = reader.GetDateTimeNullable("last_report_date");
                result.LastUpdate = reader.GetDateTimeNullable("last_update");
                // create_by is read with GetString, so that column must be non-null, while
                // update_by may be null.
                result.CreatedBy = reader.GetString(reader.GetOrdinal("create_by"));
                result.UpdatedBy = reader.GetStringNullable("update_by");
                result.NextReportDate = reader.GetDateTimeNullable("next_report_date");
                result.RangeType = reader.GetEnum<ReportRangeType>("range_type");
                result.ReportScheduleSettings = string.IsNullOrWhiteSpace(strSchedule) ? new ReportScheduleSettings() : strSchedule.CreateFromJsonString<ReportScheduleSettings>();
            }
            return result;
        }

        /// <summary>
        /// Collects the device_id of every row in query order. Duplicates are kept, and an empty
        /// result gives an empty list, never null.
        /// </summary>
        internal static IEnumerable<string> ReadDeviceIds(IDataReader reader)
        {
            List<string> result = new List<string>();
            while (reader.Read())
            {
                string deviceId = reader.GetString(reader.GetOrdinal("device_id"));
                result.Add(deviceId);
            }

            return result;
        }

        /// <summary>
        /// Returns every view_id in row order; an empty result gives an empty list.
        /// </summary>
        internal static IEnumerable<int> ReadViewIds(IDataReader reader)
        {
            List<int> result = new List<int>();
            while (reader.Read())
            {
                int viewId = reader.GetInt32(reader.GetOrdinal("view_id"));
                result.Add(viewId);
            }

            return result;
        }

        /// <summary>
        /// Same loop and column as ReadViewIds, returning a new list of view_id values in row
        /// order.
        /// </summary>
        internal static IEnumerable<int> ReadViewIdsList(IDataReader reader)
        {
            List<int> result = new List<int>();
            while (reader.Read())
            {
                int viewId = reader.GetInt32(reader.GetOrdinal("view_id"));
                result.Add(viewId);
            }

            return result;
        }

        /// <summary>
        /// Collects account_id values in row order, keeping duplicates; each value must be non-null
        /// because it is read with GetString.
        /// </summary>
        internal static IEnumerable<string> ReadAccountIds(IDataReader reader)
        {
            List<string> result = new List<string>();
            while (reader.Read())
            {
                string accountId = reader.GetString(reader.GetOrdinal("account_id"));
                result.Add(accountId);
            }

            return result;
        }

        /// <summary>
        /// Both dates are converted to milliseconds with DateTimeUtil, and a null date stays null. The
        /// source count is null for a source type the query does not count (other than 1-4) and
        /// reads as 0.
        /// </summary>
        internal static IEnumerable<ReportTemplateRow> ReadReportTemplateRows(IDataReader reader)
        {
            List<ReportTemplateRow> result = new List<ReportTemplateRow>();
            while (reader.Read())
            {
                ReportTemplateRow reportTemplate = new ReportTemplateRow();
                reportTemplate.Id = reader.GetInt32(reader.GetOrdinal("template_id"));
                // is_enabled is read with GetBoolean rather than the nullable helper, so every row
                // must carry a value.
                reportTemplate.IsEnabled = reader.GetBoolean(reader.GetOrdinal("is_enabled"));
                reportTemplate.ReportName = reader.GetString(reader.GetOrdinal("report_name"));
                reportTemplate.SourceType = reader.GetEnum<ReportSourceType>("source_type");
                reportTemplate.ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency");
                reportTemplate.LatestStatus = reader.GetEnum<GenerationStatus>("latest_status");

                var tmpNextReportDate = reader.GetDateTimeNullable("next_report_date");
                reportTemplate.NextReportDate = tmpNextReportDate == null ? (long?)null : DateTimeUtil.DateTimeToMilliSec(tmpNextReportDate.Value);
                var tmpLastReportDate = reader.GetDateTimeNullable("last_report_date");
                reportTemplate.LastReportDate = tmpLastReportDate == null ? (long?)null : DateTimeUtil.DateTimeToMilliSec(tmpLastReportDate.Value);

                reportTemplate.SourceCount = reader.GetIntNullable("source_count") ?? 0;
                reportTemplate.CreateBy = reader.GetString(reader.GetOrdinal("create_by"));
                result.Add(reportTemplate);
            }

            return result;
        }

        /// <summary>
        /// Reads one row only. If the query returns none, the count is 0, so an empty result and a
        /// real zero look the same to the caller.
        /// </summary>
        internal static int ReadTotalCount(IDataReader reader)
        {
            int result = 0;
            if (reader.Read())
            {
                result = reader.GetInt32(reader.GetOrdinal("total_count"));
            }
            return result;
        }


        /// <summary>
        /// Separates a missing template from one without a task. No row throws
        /// ReportTemplateNotFoundException, while a row whose task_id is null returns null.
        /// </summary>
        internal static int? ReadTaskIdOrThrow(IDataReader reader)
        {
            if (!reader.Read())
            {
                throw new ReportTemplateNotFoundException();
            }
            return reader.GetIntNullable("task_id");
        }

        /// <summary>
        /// Single-row mapper like MapReportTemplate that also carries the enabled flag, latest
        /// status, task id and next report date; an empty result gives a default
        /// ReportTemplateDbModel.
        /// </summary>
        internal static ReportTemplateDbModel MapReportTemplateDbModel(IDataReader reader)
        {
            ReportTemplateDbModel result = new ReportTemplateDbModel();
            if (reader.Read())
            {
                result.Id = reader.GetInt32(reader.GetOrdinal("template_id"));
                result.TemplateName = reader.GetString(reader.GetOrdinal("template_name"));
                result.ReportName = reader.GetString(reader.GetOrdinal("report_name"));
                result.ReportTemplateType = reader.GetEnum<ReportTemplateType>("template_type");
                result.CustomTemplateId = reader.GetIntNullable("custom_template_id");
                result.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
                result.IsEnabled = reader.GetBoolean(reader.GetOrdinal("is_enabled"));
                result.LatestStatus = reader.GetEnum<GenerationStatus>("latest_status");
                result.SourceType = reader.GetEnum<ReportSourceType>("source_type");
                result.ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency");
                string strSchedule = reader.GetStringNullable("schedule_settings");
                result.ReportScheduleSettings = string.IsNullOrWhiteSpace(strSchedule) ? new ReportScheduleSettings() : strSchedule.CreateFromJsonString<ReportScheduleSettings>();
                result.TaskId = reader.GetIntNullable("task_id");

                // The next report date is turned into milliseconds with DateTimeUtil, and a null
                // date stays null instead of becoming 0.
                DateTime? nextReportDate = reader.GetDateTimeNullable("next_report_date");
                result.NextReportDate = nextReportDate == null ? (Int64?)null : DateTimeUtil.DateTimeToMilliSec(nextReportDate.Value);
                result.AutomaticCounterReset = reader.GetBooleanNullable("is_auto_reset");
            }
            return result;
        }

        /// <summary>
        /// Collects task ids in row order. task_id is read as a non-null int here, unlike
        /// ReadTemplateTaskMap, where it may be null.
        /// </summary>
        internal static IEnumerable<int> ReadTaskIds(IDataReader reader)
        {
            List<int> result = new List<int>();
            while (reader.Read())
            {
                int taskId = reader.GetInt32(reader.GetOrdinal("task_id"));
                result.Add(taskId);
            }
            return result;
        }

        /// <summary>
        /// Maps each template to its task id, which is null for a template without a task.
        /// Dictionary.Add throws ArgumentException when the same template_id appears twice, so the
        /// query must yield one row per template.
        /// </summary>
        internal static IDictionary<int, int?> ReadTemplateTaskMap(IDataReader reader)
        {
            Dictionary<int, int?> result = new Dictionary<int, int?>();
            while (reader.Read())
            {
                int templateId = reader.GetInt32(reader.GetOrdinal("template_id"));
                int? taskId = reader.GetIntNullable("task_id");
                result.Add(templateId, taskId);
            }
            return result;
        }

        /// <summary>
        /// Builds one CounterReport per row, copying device identity fields and a long list of
        /// nullable page counters split by paper size, colour mode and function. Each counter stays
        /// null when its column is null, so missing data remains distinct from a zero count.
        /// </summary>
        internal static IEnumerable<CounterReport> ReadCounterReports(IDataReader reader)
        {
            List<CounterReport> result = new List<CounterReport>();

            // The database type is read once, before the loop, and decides for every row where
            // Rank comes from.
            var dbSettings = ConnectionStringProvider.DatabaseSettings();
            var isFireBird = dbSettings != null && dbSettings.DatabaseType == DatabaseType.Firebird;
            int rankCount = 0;
            while (reader.Read())
            {
                CounterReport report = new CounterReport();
                report.DeviceId = reader.GetString(reader.GetOrdinal("deviceId"));
                // IpAddress holds a DeviceAgentInformation pairing the nullable ip_address text
                // with the is_local_device_agent flag, which must be non-null.
                report.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent")),
                };
                report.SerialNumber = reader.GetStringNullable("serial_number");
                report.HostName = reader.GetStringNullable("host_name");
                report.AssetNumber = reader.GetStringNullable("asset_number");
                report.BrandName = reader.GetStringNullable("oem_brand_name");
                report.MacAddress = reader.GetStringNullable("mac_address");
                report.ModelName = reader.GetStringNullable("model_name");
                report.SysLocation = reader.GetStringNullable("sys_location");
                report.Description = reader.GetStringNullable("sys_description");
                // The tag column holds a JSON list of strings, which Transform joins with commas
                // or turns into null when empty.
                report.Tag = Transform(reader.GetStringNullable("tag"));
                // discovered_on must be non-null. Here it is shifted with ToLocalTime, which
                // treats a value of Unspecified kind as UTC. The properties, common and errors
                // readers in this class leave discovered_on as stored.
                report.DiscoveredOn = reader.GetDateTime(reader.GetOrdinal("discovered_on")).ToLocalTime();
                report.EquipmentID = reader.GetStringNullable("equipment_id");
                // For Firebird, Rank is a running 1-based position in row order, so the first row
                // gets 1 and the third gets 3, and the rank column is never read. For other
                // databases, or when no settings are found, the rank column from the query is
                // used.
                if (isFireBird)
                {
                    report.Rank = ++rankCount;
                }
                else
                {
                    report.Rank = reader.GetInt64(reader.GetOrdinal("rank"));
                }

                report.TotalBlackWhiteResult = reader.GetLongNullable("total_black_white");
                report.TotalCopierPagesResult = reader.GetLongNullable("total_copier");
                report.FaxBlackAndWhite = reader.GetLongNullable("fax_black_and_white");
                report.TotalPrintedPagesResult = reader.GetLongNullable("total_printed");
                report.TotalTotal = reader.GetLongNullable("total_total");
                report.TotalScannedPagesResult = reader.GetLongNullable("total_scanned");
                report.TotalFullColorResult = reader.GetLongNullable("total_full_color");
                report.FullColorPrintedPagesLevel1 = reader.GetLongNullable("full_color_level1");
                report.FullColorPrintedPagesLevel2 = reader.GetLongNullable("full_color_level2");
                report.FullColorPrintedPagesLevel3 = reader.GetLongNullable("full_color_level3");
                report.TotalSingleColorResult = reader.GetLongNullable("total_single_color");

                report.CopierTotalScaned = reader.GetLongNullable("copier_total_scaned");
                report.FaxTotalScaned = reader.GetLongNullable("fax_total_scaned");
                report.OtherTotalScaned = reader.GetLongNullable("other_total_scaned");

                report.CopierBlackAndWhite = reader.GetLongNullable("copier_black_and_white");
                report.PrinterBlackAndWhite = reader.GetLongNullable("printer_black_and_white");

                // added_time is optional: null stays null, and a value is converted to local time
                // in the same way as discovered_on.
                var dateTempVariable = reader.GetDateTimeNullable("added_time");
                report.CounterAddedTime = dateTempVariable != null ? (DateTime?)dateTempVariable.Value.ToLocalTime() : null;
                
                report.A3BlackAndWhite = reader.GetLongNullable("a3_black_and_white");
                report.A3FullColor = reader.GetLongNullable("a3_full_color");
                report.A3FullColorHigh = reader.GetLongNullable("a3_full_color_high");
                report.A3FullColorLow = reader.GetLongNullable("a3_full_color_low");
                report.A3FullColorMiddle = reader.GetLongNullable("a3_full_color_middle");
                report.A3SingleColor = reader.GetLongNullable("a3_single_color");
                
                report.A4BlackAndWhite = reader.GetLongNullable("a4_black_and_white");
                report.A4FullColor = reader.GetLongNullable("a4_full_color");
                report.A4FullColorHigh = reader.GetLongNullable("a4_full_color_high");
                report.A4FullColorLow = reader.GetLongNullable("a4_full_color_low");
                report.A4FullColorMiddle = reader.GetLongNullable("a4_full_color_middle");
                report.A4SingleColor = reader.GetLongNullable("a4_single_color");

                report.A5BlackAndWhite = reader.GetLongNullable("a5_black_and_white");
                report.A5FullColor = reader.GetLongNullable("a5_full_color");
                report.A5FullColorHigh = reader.GetLongNullable("a5_full_color_high");
                report.A5FullColorLow = reader.GetLongNullable("a5_full_color_low");
                report.A5FullColorMiddle = reader.GetLongNullable("a5_full_color_middle");
                report.A5SingleColor = reader.GetLongNullable("a5_single_color");
            

                report.B4BlackAndWhite = reader.GetLongNullable("b4_black_and_white");
                report.B4FullColor = reader.GetLongNullable("b4_full_color");
                report.B4FullColorHigh = reader.GetLongNullable("b4_full_color_high");
                report.B4FullColorLow = reader.GetLongNullable("b4_full_color_low");
                report.B4FullColorMiddle = reader.GetLongNullable("b4_full_color_middle");
                report.B4SingleColor = reader.GetLongNullable("b4_single_color");

                report.B5BlackAndWhite = reader.GetLongNullable("b5_black_and_white");
                report.B5FullColor = reader.GetLongNullable("b5_full_color");
                report.B5FullColorHigh = reader.GetLongNullable("b5_full_color_high");
                report.B5FullColorLow = reader.GetLongNullable("b5_full_color_low");
                report.B5FullColorMiddle = reader.GetLongNullable("b5_full_color_middle");
                report.B5SingleColor = reader.GetLongNullable("b5_single_color");

                report.Banner1BlackAndWhite = reader.GetLongNullable("banner1_black_and_white");
                report.Banner1FullColor = reader.GetLongNullable("banner1_full_color");
                report.Banner1FullColorHigh = reader.GetLongNullable("banner1_full_color_high");
                report.Banner1FullColorLow = reader.GetLongNullable("banner1_full_color_low");
                report.Banner1FullColorMiddle = reader.GetLongNullable("banner1_full_color_middle");
                report.Banner1SingleColor = reader.GetLongNullable("banner1_single_color");

                report.Banner2BlackAndWhite = reader.GetLongNullable("banner2_black_and_white");
                report.Banner2FullColor = reader.GetLongNullable("banner2_full_color");
                report.Banner2FullColorHigh = reader.GetLongNullable("banner2_full_color_high");
                report.Banner2FullColorLow = reader.GetLongNullable("banner2_full_color_low");
                report.Banner2FullColorMiddle = reader.GetLongNullable("banner2_full_color_middle");
                report.Banner2SingleColor = reader.GetLongNullable("banner2_single_color");

                report.CopierFullColor = reader.GetLongNullable("copier_full_color");
                report.CopierFullColorHigh = reader.GetLongNullable("copier_full_color_high");
                report.CopierFullColorLow = reader.GetLongNullable("copier_full_color_low");
                report.CopierFullColorMiddle = reader.GetLongNullable("copier_full_color_middle");
                report.CopierSingleColor = reader.GetLongNullable("copier_single_color");

                report.DuplexOneSided = reader.GetLongNullable("duplex_one_side");
                report.DuplexTwoSided = reader.GetLongNullable("duplex_two_side");
                report.DuplexTotal = reader.GetLongNullable("duplex_total");

                report.FolioBlackAndWhite = reader.GetLongNullable("folio_black_and_white");
                report.FolioFullColor = reader.GetLongNullable("folio_full_color");
                report.FolioFullColorHigh = reader.GetLongNullable("folio_full_color_high");
                report.FolioFullColorLow = reader.GetLongNullable("folio_full_color_low");
                report.FolioFullColorMiddle = reader.GetLongNullable("folio_full_color_middle");
                report.FolioSingleColor = reader.GetLongNullable("folio_single_color");
                report.FourInOneTotal = reader.GetLongNullable("fourinone_total");

                report.LedgerBlackAndWhite = reader.GetLongNullable("ledger_black_and_white");
                report.LedgerFullColor = reader.GetLongNullable("ledger_full_color");
                report.LedgerFullColorHigh = reader.GetLongNullable("ledger_full_color_high");
                report.LedgerFullColorLow = reader.GetLongNullable("ledger_full_color_low");
                report.LedgerFullColorMiddle = reader.GetLongNullable("ledger_full_color_middle");
                report.LedgerSingleColor = reader.GetLongNullable("ledger_single_color");

                report.LegalBlackAndWhite = reader.GetLongNullable("legal_black_and_white");
                report.LegalFullColor = reader.GetLongNullable("legal_full_color");
                report.LegalFullColorHigh = reader.GetLongNullable("legal_full_color_high");
                report.LegalFullColorLow = reader.GetLongNullable("legal_full_color_low");
                report.LegalFullColorMiddle = reader.GetLongNullable("legal_full_color_middle");
                report.LegalSingleColor = reader.GetLongNullable("legal_single_color");

                report.LetterBlackAndWhite = reader.GetLongNullable("letter_black_and_white");
                report.LetterFullColor = reader.GetLongNullable("letter_full_color");
                report.LetterFullColorHigh = reader.GetLongNullable("letter_full_color_high");
                report.LetterFullColorLow = reader.GetLongNullable("letter_full_color_low");
                report.LetterFullColorMiddle = reader.GetLongNullable("letter_full_color_middle");
                report.LetterSingleColor = reader.GetLongNullable("letter_single_color");

                report.OneInOneTotal = reader.GetLongNullable("oneinone_total");

                report.Other1BlackAndWhite = reader.GetLongNullable("other1_black_and_white");
                report.Other1FullColor = reader.GetLongNullable("other1_full_color");
                report.Other1FullColorHigh = reader.GetLongNullable("other1_full_color_high");
                report.Other1FullColorLow = reader.GetLongNullable("other1_full_color_low");
                report.Other1FullColorMiddle = reader.GetLongNullable("other1_full_color_middle");
                report.Other1SingleColor = reader.GetLongNullable("other1_single_color");

                report.Other2BlackAndWhite = reader.GetLongNullable("other2_black_and_white");
                report.Other2FullColor = reader.GetLongNullable("other2_full_color");
                report.Other2FullColorHigh = reader.GetLongNullable("other2_full_color_high");
                report.Other2FullColorLow = reader.GetLongNullable("other2_full_color_low");
                report.Other2FullColorMiddle = reader.GetLongNullable("other2_full_color_middle");
                report.Other2SingleColor = reader.GetLongNullable("other2_single_color");

                report.PrinterFullColor = reader.GetLongNullable("printer_full_color");
                report.PrinterFullColorHigh = reader.GetLongNullable("printer_full_color_high");
                report.PrinterFullColorLow = reader.GetLongNullable("printer_full_color_low");
                report.PrinterFullColorMiddle = reader.GetLongNullable("printer_full_color_middle");

                report.SimplexTotal = reader.GetLongNullable("simplex_total");

                report.StatementBlackAndWhite = reader.GetLongNullable("statement_black_and_white");
                report.StatementFullColor = reader.GetLongNullable("statement_full_color");
                report.StatementFullColorHigh = reader.GetLongNullable("statement_full_color_high");
                report.StatementFullColorLow = reader.GetLongNullable("statement_full_color_low");
                report.StatementFullColorMiddle = reader.GetLongNullable("statement_full_color_middle");
                report.StatementSingleColor = reader.GetLongNullable("statement_single_color");
                
                // Per-size totals are read from their own columns, not summed here from the colour
                // breakdowns above.
                report.A3Total = reader.GetLongNullable("a3_total");
                report.B4Total = reader.GetLongNullable("b4_total");
                report.A4Total = reader.GetLongNullable("a4_total");
                report.B5Total = reader.GetLongNullable("b5_total");
                report.A5Total = reader.GetLongNullable("a5_total");
                report.FolioTotal = reader.GetLongNullable("folio_total");
                report.LedgerTotal = reader.GetLongNullable("ledger_total");
                report.LegalTotal = reader.GetLongNullable("legal_total");
                report.LetterTotal = reader.GetLongNullable("letter_total");
                report.StatementTotal = reader.GetLongNullable("statement_total");
                report.Banner1Total = reader.GetLongNullable("banner1_total");
                report.Banner2Total = reader.GetLongNullable("banner2_total");
                report.Other1Total = reader.GetLongNullable("other1_total");
                report.Other2Total = reader.GetLongNullable("other2_total");
                report.TwoInOneTotal = reader.GetLongNullable("twoinone_total");

                result.Add(report);
            }
            return result;
        }

        /// <summary>
        /// Builds one AccountCounterReport per row with device identity, the colour flag, mapped
        /// status text and print, copy, scan and fax counters. Colour level counters are nullable
        /// decimals and the other counters nullable longs.
        /// </summary>
        internal static IEnumerable<AccountCounterReport> ReadAccountCounterReports(IDataReader reader)
        {
            List<AccountCounterReport> result = new List<AccountCounterReport>();

            while (reader.Read())
            {
                AccountCounterReport report = new AccountCounterReport();
                report.DeviceId = reader.GetString(reader.GetOrdinal("deviceId"));
                report.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent")),
                };
                report.HostName = reader.GetStringNullable("host_name");
                report.ModelName = reader.GetStringNullable("model_name");
                report.IsColor = reader.GetBooleanNullable("color_mono");
                
                try
                {
                    // The status byte is cast through int to DeviceStatus and turned into display
                    // text by DeviceStatuses.Map. If reading the column or the mapping throws for
                    // any reason, the row keeps the text Not Connected instead of failing the
                    // whole report.
                    report.Status = DeviceStatuses.Map((DeviceStatus)(int)reader.GetByte(reader.GetOrdinal("status")));
                }
                catch (Exception)
                {
                    report.Status = "Not Connected";
                }

                report.TotalPrintedPagesResult = reader.GetLongNullable("total_printed");
                report.TotalScannedPagesResult = reader.GetLongNullable("total_scanned");

                report.PrintTotal = reader.GetLongNullable("print_total");
                report.PrintFullColor = reader.GetLongNullable("print_fullcolor");
                report.PrintFullColorLevel1 = reader.GetDecimalNullable("print_fullcolor_level1");
                report.PrintFullColorLevel2 = reader.GetDecimalNullable("print_fullcolor_level2");
                report.PrintFullColorLevel3 = reader.GetDecimalNullable("print_fullcolor_level3");
                report.PrintSingleColor = reader.GetLongNullable("print_singlecolor");
                report.PrintMonoColor = reader.GetLongNullable("print_monocolor");

                report.CopyTotal = reader.GetLongNullable("copy_total");
                report.CopyFullColor = reader.GetLongNullable("copy_fullcolor");
                report.CopyFullColorLevel1 = reader.GetDecimalNullable("copy_fullcolor_level1");
                report.CopyFullColorLevel2 = reader.GetDecimalNullable("copy_fullcolor_level2");
                report.CopyFullColorLevel3 = reader.GetDecimalNullable("copy_fullcolor_level3");
                report.CopySingleColor = reader.GetLongNullable("copy_singlecolor");
                report.CopyMonoColor = reader.GetLongNullable("copy_monocolor");

                report.FAXReceive = reader.GetLongNullable("fax_receive");
                report.ScanTotal = reader.GetLongNullable("scan_total");
                report.ScanCopy = reader.GetLongNullable("scan_copy");
                report.ScanFAX = reader.GetLongNullable("scan_fax");
                report.ScanOther = reader.GetLongNullable("scan_other");

                report.FAXTransmissionPages = reader.GetLongNullable("fax_transmission_pages");
                // fax_transmission_time is a count of seconds. Null and -1 both give a null text,
                // and any other value is formatted below.
                var dbTransmissionTimeValue = reader.GetLongNullable("fax_transmission_time");
                if (dbTransmissionTimeValue.HasValue && dbTransmissionTimeValue != -1)
                {
                    TimeSpan ts = TimeSpan.FromSeconds((dbTransmissionTimeValue).Value);
                    // Formats the seconds as hours, minutes and seconds, with three-digit hours.
                    // For example 3725 seconds gives "001h02m05s". The hour part counts whole
                    // days as well, so 90000 seconds gives "025h00m00s".
                    report.FAXTransmissionTime = $"{(int)ts.TotalHours:D3}h{ts.Minutes:D2}m{ts.Seconds:D2}s";
                }
                else
                {
                    report.FAXTransmissionTime = null;
                }

                result.Add(report);
            }
            return result;
        }

        /// <summary>
        /// Folds rows into one AccountsListReport per account_id, so several rows for the same
        /// account become one entry with summed counters. Status and name come from the first row
        /// seen for that account. Later rows change only the counters and the fax time.
        /// </summary>
        internal static IEnumerable<AccountsListReport> ReadAccountsListReports(IDataReader reader)
        {
            List<AccountsListReport> result = new List<AccountsListReport>();

            while (reader.Read())
            {
                string id = reader.GetString(reader.GetOrdinal("account_id"));
                // A linear scan over the accounts gathered so far; whether a match is found
                // decides if this row starts a new entry or is merged into an existing one.
                AccountsListReport prevItem = result.FirstOrDefault(n => n.AccountId == id);

                string status = reader.GetStringNullable("account_status");
                string name = reader.GetStringNullable("account_name");

                // All counters are read before the branch because both the new-entry path and the
                // merge path need them.
                long? printTotal = reader.GetLongNullable("print_total");
                long? printFullColor = reader.GetLongNullable("print_fullcolor");
                decimal? printFullColorLevel1 = reader.GetDecimalNullable("print_fullcolor_level1");
                decimal? printFullColorLevel2 = reader.GetDecimalNullable("print_fullcolor_level2");
                decimal? printFullColorLevel3 = reader.GetDecimalNullable("print_fullcolor_level3");
                long? printSingleColor = reader.GetLongNullable("print_singlecolor");
                long? printMonoColor = reader.GetLongNullable("print_monocolor");

                long? copyTotal = reader.GetLongNullable("copy_total");
                long? copyFullColor = reader.GetLongNullable("copy_fullcolor");
                decimal? copyFullColorLevel1 = reader.GetDecimalNullable("copy_fullcolor_level1");
                decimal? copyFullColorLevel2 = reader.GetDecimalNullable("copy_fullcolor_level2");
                decimal? copyFullColorLevel3 = reader.GetDecimalNullable("copy_fullcolor_level3");
                long? copySingleColor = reader.GetLongNullable("copy_singlecolor");
                long? copyMonoColor = reader.GetLongNullable("copy_monocolor");

                long? faxReceive = reader.GetLongNullable("fax_receive");
                long? scanTotal = reader.GetLongNullable("scan_total");
                long? scanCopy = reader.GetLongNullable("scan_copy");
                long? scanFAX = reader.GetLongNullable("scan_fax");
                long? scanOther = reader.GetLongNullable("scan_other");

                long? faxTransmissionPages = reader.GetLongNullable("fax_transmission_pages");
                var faxTransmissionTime = reader.GetLongNullable("fax_transmission_time");

                // First row for this account: counters are copied as read, nulls included, and the
                // fax time is formatted as in ReadAccountCounterReports, with null or -1 giving
                // null.
                if (prevItem == null)
                {
                    AccountsListReport report = new AccountsListReport
                    {
                        AccountId = id,
                        AccountStatus = status,
                        AccountName = name,
                        PrintTotal = printTotal,
                        PrintFullColor = printFullColor,
                        PrintFullColorLevel1 = printFullColorLevel1,
                        PrintFullColorLevel2 = printFullColorLevel2,
                        PrintFullColorLevel3 = printFullColorLevel3,
                        PrintSingleColor = printSingleColor,
                        PrintMonoColor = printMonoColor,

                        CopyTotal = copyTotal,
                        CopyFullColor = copyFullColor,
                        CopyFullColorLevel1 = copyFullColorLevel1,
                        CopyFullColorLevel2 = copyFullColorLevel2,
                        CopyFullColorLevel3 = copyFullColorLevel3,
                        CopySingleColor = copySingleColor,
                        CopyMonoColor = copyMonoColor,

                        FAXReceive = faxReceive,
                        ScanTotal = scanTotal,
                        ScanCopy = scanCopy,
                        ScanFAX = scanFAX,
                        ScanOther = scanOther,

                        FAXTransmissionPages = reader.GetLongNullable("fax_transmission_pages"),
                    };
                    if (faxTransmissionTime.HasValue && faxTransmissionTime != -1)
                    {
                        TimeSpan ts = TimeSpan.FromSeconds((faxTransmissionTime).Value);
                        report.FAXTransmissionTime = $"{(int)ts.TotalHours:D3}h{ts.Minutes:D2}m{ts.Seconds:D2}s";
                    }
                    else
                    {
                        report.FAXTransmissionTime = null;
                    }
                    result.Add(report);
                    // continue skips the merge step, so the first row is not added onto itself.
                    continue;
                }

                // Merge rule used for every counter. A null in this row keeps the old value, a
                // null old value takes this row's value, and otherwise the two are added. For
                // example, old 100 with new null stays 100, old null with new 40 becomes 40, and
                // old 100 with new 40 becomes 140.
                prevItem.PrintTotal = (printTotal == null) ? prevItem.PrintTotal : ((prevItem.PrintTotal == null) ? printTotal : (prevItem.PrintTotal + printTotal));
                prevItem.PrintFullColor = (printFullColor == null) ? prevItem.PrintFullColor : ((prevItem.PrintFullColor == null) ? printFullColor : (prevItem.PrintFullColor + printFullColor));
                prevItem.PrintFullColorLevel1 = (printFullColorLevel1 == null) ? prevItem.PrintFullColorLevel1 : ((prevItem.PrintFullColorLevel1 == null) ? printFullColorLevel1 : (prevItem.PrintFullColorLevel1 + printFullColorLevel1));
                prevItem.PrintFullColorLevel2 = (printFullColorLevel2 == null) ? prevItem.PrintFullColorLevel2 : ((prevItem.PrintFullColorLevel2 == null) ? printFullColorLevel2 : (prevItem.PrintFullColorLevel2 + printFullColorLevel2));
                prevItem.PrintFullColorLevel3 = (printFullColorLevel3 == null) ? prevItem.PrintFullColorLevel3 : ((prevItem.PrintFullColorLevel3 == null) ? printFullColorLevel3 : (prevItem.PrintFullColorLevel3 + printFullColorLevel3));
                prevItem.PrintSingleColor = (printSingleColor == null) ? prevItem.PrintSingleColor : ((prevItem.PrintSingleColor == null) ? printSingleColor : (prevItem.PrintSingleColor + printSingleColor));
                prevItem.PrintMonoColor = (printMonoColor == null) ? prevItem.PrintMonoColor : ((prevItem.PrintMonoColor == null) ? printMonoColor : (prevItem.PrintMonoColor + printMonoColor));

                prevItem.CopyTotal = (copyTotal == null) ? prevItem.CopyTotal : ((prevItem.CopyTotal == null) ? copyTotal : (prevItem.CopyTotal + copyTotal));
                prevItem.CopyFullColor = (copyFullColor == null) ? prevItem.CopyFullColor : ((prevItem.CopyFullColor == null) ? copyFullColor : (prevItem.CopyFullColor + copyFullColor));
                prevItem.CopyFullColorLevel1 = (copyFullColorLevel1 == null) ? prevItem.CopyFullColorLevel1 : ((prevItem.CopyFullColorLevel1 == null) ? copyFullColorLevel1 : (prevItem.CopyFullColorLevel1 + copyFullColorLevel1));
                prevItem.CopyFullColorLevel2 = (copyFullColorLevel2 == null) ? prevItem.CopyFullColorLevel2 : ((prevItem.CopyFullColorLevel2 == null) ? copyFullColorLevel2 : (prevItem.CopyFullColorLevel2 + copyFullColorLevel2));
                prevItem.CopyFullColorLevel3 = (copyFullColorLevel3 == null) ? prevItem.CopyFullColorLevel3 : ((prevItem.CopyFullColorLevel3 == null) ? copyFullColorLevel3 : (prevItem.CopyFullColorLevel3 + copyFullColorLevel3));
                prevItem.CopySingleColor = (copySingleColor == null) ? prevItem.CopySingleColor : ((prevItem.CopySingleColor == null) ? copySingleColor : (prevItem.CopySingleColor + copySingleColor));
                prevItem.CopyMonoColor = (copyMonoColor == null) ? prevItem.CopyMonoColor : ((prevItem.CopyMonoColor == null) ? copyMonoColor : (prevItem.CopyMonoColor + copyMonoColor));

                prevItem.FAXReceive = (faxReceive == null) ? prevItem.FAXReceive : ((prevItem.FAXReceive == null) ? faxReceive : (prevItem.FAXReceive + faxReceive));
                prevItem.ScanTotal = (scanTotal == null) ? prevItem.ScanTotal : ((prevItem.ScanTotal == null) ? scanTotal : (prevItem.ScanTotal + scanTotal));
                prevItem.ScanCopy = (scanCopy == null) ? prevItem.ScanCopy : ((prevItem.ScanCopy == null) ? scanCopy : (prevItem.ScanCopy + scanCopy));
                prevItem.ScanFAX = (scanFAX == null) ? prevItem.ScanFAX : ((prevItem.ScanFAX == null) ? scanFAX : (prevItem.ScanFAX + scanFAX));
                prevItem.ScanOther = (scanOther == null) ? prevItem.ScanOther : ((prevItem.ScanOther == null) ? scanOther : (prevItem.ScanOther + scanOther));

                prevItem.FAXTransmissionPages = (faxTransmissionPages == null) ? prevItem.FAXTransmissionPages
                    : ((prevItem.FAXTransmissionPages == null) ? faxTransmissionPages : (prevItem.FAXTransmissionPages + faxTransmissionPages));
                // A null or -1 fax time in a later row leaves the stored text unchanged.
                if (faxTransmissionTime.HasValue && faxTransmissionTime != -1)
                {
                    TimeSpan ts = TimeSpan.FromSeconds((faxTransmissionTime).Value);
                    // If earlier rows had no usable fax time, this row's seconds become the text
                    // directly and nothing needs parsing.
                    if (prevItem.FAXTransmissionTime == null)
                    {
                        prevItem.FAXTransmissionTime = $"{(int)ts.TotalHours:D3}h{ts.Minutes:D2}m{ts.Seconds:D2}s";
                        continue;
                    }
                    // The stored text is parsed back into hours, minutes and seconds, added to
                    // this row's seconds and formatted again. For example, stored 001h02m05s plus
                    // 100 seconds gives 3725 + 100 = 3825 seconds, which formats as 001h03m45s.
                    // The TimeSpan constructor accepts hours above 23, so 025h00m00s parses back
                    // to 90000 seconds.
                    Match m = Regex.Match(prevItem.FAXTransmissionTime, @"(?:(\d{3,})h)?(?:(\d{2})m)?(?:(\d{2})s)?");
                    if (m.Success)
                    {
                        int h = int.Parse(m.Groups[1].Value);
                        int mSec = int.Parse(m.Groups[2].Value);
                        int s = int.Parse(m.Groups[3].Value);
                        TimeSpan prevSpan = new TimeSpan(h, mSec, s);
                        prevSpan = prevSpan.Add(ts);
                        prevItem.FAXTransmissionTime = $"{(int)prevSpan.TotalHours:D3}h{prevSpan.Minutes:D2}m{prevSpan.Seconds:D2}s";
                    }
                }
            }

            // Sorts accounts with numeric ids first, ascending by value, then ids that do not
            // parse as int, then the id Other last. For ids 12, 3, abc and Other the result is 3,
            // 12, abc, Other. OrderBy is stable, so non-numeric ids keep the order in which they
            // first appeared.
            return result.OrderBy(n =>
            {
                if (n.AccountId == "Other")
                    return int.MaxValue;

                if (!int.TryParse(n.AccountId, out int ret))
                    return int.MaxValue - 1;

                return ret;
            }).ToList();
        }

        /// <summary>
        /// Returns one triple of device id, colour flag and dual-container flag per distinct row.
        /// Tuple compares by value, so two identical rows add a single entry, while the same device
        /// with different flags gives two.
        /// </summary>
        internal static HashSet<Tuple<string, bool?, bool?>> ReadDeviceColorSupport(IDataReader reader)
        {
            HashSet<Tuple<string, bool?, bool?>> retVal = new HashSet<Tuple<string, bool?, bool?>>();

            while (reader.Read())
            {
                string deviceId = reader.GetString(reader.GetOrdinal("device_id"));
                bool? isColor = reader.GetBooleanNullable("color_mono");
                bool? isSupportDualContainer = reader.GetBooleanNullable("support_dual_container");
                retVal.Add(new Tuple<string, bool?, bool?>(deviceId, isColor, isSupportDualContainer));
            }

            return retVal;
        }

        /// <summary>
        /// Builds one PropertiesReport per row, combining device identity, capability flags, page
        /// counters, firmware versions and toner levels. discovered_on is kept as stored, not
        /// converted to local time.
        /// </summary>
        internal static IEnumerable<PropertiesReport> ReadPropertiesReports(IDataReader reader)
        {
            List<PropertiesReport> result = new List<PropertiesReport>();
            while (reader.Read())
            {
                PropertiesReport report = new PropertiesReport();
                report.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                report.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent")),
                };
                report.SerialNumber = reader.GetStringNullable("serial_number");
                report.BrandName = reader.GetStringNullable("oem_brand_name");
                report.ModelName = reader.GetStringNullable("model_name");
                report.SysLocation = reader.GetStringNullable("sys_location");
                report.Description = reader.GetStringNullable("sys_description");
                report.Tag = Transform(reader.GetStringNullable("tag"));
                report.PrintSpeed = reader.GetIntNullable("print_speed");
                report.EquipmentId = reader.GetStringNullable("equipment_id");
                report.HostName = reader.GetStringNullable("host_name");
                report.AssetNumber = reader.GetStringNullable("asset_number");
                report.MacAddress = reader.GetStringNullable("mac_address");
                report.SysLocation = reader.GetStringNullable("sys_location");
               
                // Same status handling as ReadAccountCounterReports: any failure reading or
                // mapping the byte falls back to the text Not Connected.
                try
                {
                    report.Status = DeviceStatuses.Map((DeviceStatus)(int)reader.GetByte(reader.GetOrdinal("status")));
                }
                catch (Exception)
                {
                    report.Status = "Not Connected";

                }
                report.DiscoveredOn = reader.GetDateTime(reader.GetOrdinal("discovered_on"));

                report.IsColor = reader.GetBooleanNullable("color_mono");
                report.IsSupportDuplex = reader.GetBooleanNullable("support_duplexer");
                report.TotalMemory = reader.GetIntNullable("total_memory");
                report.IsSupportHddSsd = reader.GetBooleanNullable("support_hdd_ssd");
                report.IsSupportPunch = reader.GetBooleanNullable("support_punch");
                report.IsSupportStaple = reader.GetBooleanNullable("support_staple");

                report.TotalBlackWhiteResult = reader.GetLongNullable("total_black_white");
                report.TotalCopierPagesResult = reader.GetLongNullable("total_copier");
                report.FaxBlackAndWhite = reader.GetLongNullable("fax_black_and_white");
                report.TotalPrintedPagesResult = reader.GetLongNullable("total_printed");
                report.TotalTotal = reader.GetLongNullable("total_total");
                report.TotalScannedPagesResult = reader.GetLongNullable("total_scanned");
                report.TotalFullColorResult = reader.GetLongNullable("total_full_color");
                report.FullColorPrintedPagesLevel1 = reader.GetLongNullable("full_color_level1");
                report.FullColorPrintedPagesLevel2 = reader.GetLongNullable("full_color_level2");
                report.FullColorPrintedPagesLevel3 = reader.GetLongNullable("full_color_level3");
                report.TotalSingleColorResult = reader.GetLongNullable("total_single_color");

                report.CopierTotalScaned = reader.GetLongNullable("copier_total_scaned");
                report.FaxTotalScaned = reader.GetLongNullable("fax_total_scaned");
                report.OtherTotalScaned = reader.GetLongNullable("other_total_scaned");

                report.DuplexOneSided = reader.GetLongNullable("duplex_one_side");
                report.DuplexTwoSided = reader.GetLongNullable("duplex_two_side");

                report.FourInOneTotal = reader.GetLongNullable("fourinone_total");
                report.OneInOneTotal = reader.GetLongNullable("oneinone_total");
                report.A3Total = reader.GetLongNullable("a3_total");
                report.B4Total = reader.GetLongNullable("b4_total");
                report.A4Total = reader.GetLongNullable("a4_total");
                report.B5Total = reader.GetLongNullable("b5_total");
                report.A5Total = reader.GetLongNullable("a5_total");
                report.FolioTotal = reader.GetLongNullable("folio_total");
                report.LedgerTotal = reader.GetLongNullable("ledger_total");
                report.LegalTotal = reader.GetLongNullable("legal_total");
                report.LetterTotal = reader.GetLongNullable("letter_total");
                report.StatementTotal = reader.GetLongNullable("statement_total");
                report.Banner1Total = reader.GetLongNullable("banner1_total");
                report.Banner2Total = reader.GetLongNullable("banner2_total");
                report.Other1Total = reader.GetLongNullable("other1_total");
                report.Other2Total = reader.GetLongNullable("other2_total");
                report.TwoInOneTotal = reader.GetLongNullable("twoinone_total");

                // counter_added_time and toner_added_time are kept as stored, without the
                // local-time shift used in ReadCounterReports.
                report.CounterAddedTime = reader.GetDateTimeNullable("counter_added_time");

                report.SystemFirmware = reader.GetStringNullable("system_firmware");
                report.EngineFirmware = reader.GetStringNullable("engine_firmware");
                report.FaxFirmwarePort1 = reader.GetStringNullable("fax_firmware_port1");
                report.FaxFirmwarePort2 = reader.GetStringNullable("fax_firmware_port2");
                report.NicFirmware = reader.GetStringNullable("nic_firmware");
                report.ScannerFirmware = reader.GetStringNullable("scanner_firmware");
                report.PanelFirmware = reader.GetStringNullable("panel_firmware");
                report.HyPasFirmware = reader.GetStringNullable("hypas_emd_firmware");
                report.BrowserFirmware = reader.GetStringNullable("browser_firmware");

                // Each toner level passes through TransformTonerValue, so -1 and -3 become null,
                // -2 becomes 5, and other values, including 0, are kept. The second set of four
                // columns follows the same rule.
                report.Black = TransformTonerValue(reader.GetIntNullable("toner_level_black"));
                report.Magenta = TransformTonerValue(reader.GetIntNullable("toner_level_magenta"));
                report.Cyan = TransformTonerValue(reader.GetIntNullable("toner_level_cyan"));
                report.Yellow = TransformTonerValue(reader.GetIntNullable("toner_level_yellow"));

                report.Black2 = TransformTonerValue(reader.GetIntNullable("toner_level_black2"));
                report.Magenta2 = TransformTonerValue(reader.GetIntNullable("toner_level_magenta2"));
                report.Cyan2 = TransformTonerValue(reader.GetIntNullable("toner_level_cyan2"));
                report.Yellow2 = TransformTonerValue(reader.GetIntNullable("toner_level_yellow2"));
                report.TonerAddedTime = reader.GetDateTimeNullable("toner_added_time");

                result.Add(report);
            }
            return result;
        }

        /// <summary>
        /// Builds one CommonReport per row with identity, capability flags, the status, firmware
        /// versions, event counts, print speed and kit values. Unlike the other device report
        /// readers, it keeps Status as the raw number instead of mapped text.
        /// </summary>
        internal static List<CommonReport> ReadCommonReports(IDataReader reader)
        {
            List<CommonReport> result = new List<CommonReport>();
            while (reader.Read())
            {
                CommonReport report = new CommonReport();
                report.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                report.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent"))
                };
                report.SerialNumber = reader.GetStringNullable("serial_number");
                report.HostName = reader.GetStringNullable("host_name");
                report.AssetNumber = reader.GetStringNullable("asset_number");
                report.BrandName = reader.GetStringNullable("oem_brand_name");
                report.MacAddress = reader.GetStringNullable("mac_address");
                report.ModelName = reader.GetStringNullable("model_name");
                report.SysLocation = reader.GetStringNullable("sys_location");
                report.Description = reader.GetStringNullable("sys_description");
                report.Tag = Transform(reader.GetStringNullable("tag"));
                report.DiscoveredOn = reader.GetDateTime(reader.GetOrdinal("discovered_on"));

                report.IsColor = reader.GetBooleanNullable("color_mono");
                report.IsSupportDuplex = reader.GetBooleanNullable("support_duplexer");
                report.TotalMemory = reader.GetIntNullable("total_memory");
                report.IsSupportHddSsd = reader.GetBooleanNullable("support_hdd_ssd");
                report.IsSupportPunch = reader.GetBooleanNullable("support_punch");
                report.IsSupportStaple = reader.GetBooleanNullable("support_staple");

                try
                {
                    // Any exception while reading status is caught, and Status falls back to 12,
                    // so one unreadable row does not stop the report.
                    report.Status = reader.GetByte(reader.GetOrdinal("status"));
                }
                catch (Exception)
                {
                    report.Status = 12;

                }

                report.SystemFirmware = reader.GetStringNullable("system_firmware"); ;
                report.EngineFirmware = reader.GetStringNullable("engine_firmware"); ;
                report.FaxFirmwarePort1 = reader.GetStringNullable("fax_firmware_port1");
                report.FaxFirmwarePort2 = reader.GetStringNullable("fax_firmware_port2");
                report.NicFirmware = reader.GetStringNullable("nic_firmware");
                report.ScannerFirmware = reader.GetStringNullable("scanner_firmware");
                report.PanelFirmware = reader.GetStringNullable("panel_firmware");
                report.HyPasFirmware = reader.GetStringNullable("hypas_emd_firmware");
                report.BrowserFirmware = reader.GetStringNullable("browser_firmware");

                // The event count columns are read with GetInt32 and so must be non-null in every
                // row; the query has to supply a number for devices with no events.
                report.PaperJamCount = reader.GetInt32(reader.GetOrdinal("paper_jam_cnt"));
                report.CoverOpenCount = reader.GetInt32(reader.GetOrdinal("cover_open_cnt"));
                report.TonerLowCount = reader.GetInt32(reader.GetOrdinal("toner_low_cnt"));
                report.TonerEmptyCount = reader.GetInt32(reader.GetOrdinal("toner_empty_cnt"));
                report.LowPaperCount = reader.GetInt32(reader.GetOrdinal("low_paper_cnt"));
                report.NoPaperCount = reader.GetInt32(reader.GetOrdinal("no_paper_cnt"));
                report.WasteTonerAlmostFullCount = reader.GetInt32(reader.GetOrdinal("waste_toner_almost_full_cnt"));
                report.WasteTonerFullCount = reader.GetInt32(reader.GetOrdinal("waste_toner_full_cnt"));
                report.CallForServiceCount = reader.GetInt32(reader.GetOrdinal("call_for_service_cnt"));
                report.MkChangeCount = reader.GetInt32(reader.GetOrdinal("mk_change_cnt"));

                report.PrintSpeed = reader.GetIntNullable("print_speed");
                report.EquipmentId = reader.GetStringNullable("equipment_id");

                // Kit columns are nullable ints copied without change.
                report.SecurityKit = reader.GetIntNullable("data_security_kit");
                report.DocumentGuardKit = reader.GetIntNullable("printed_doc_guard_kit");
                report.InternetFaxKit = reader.GetIntNullable("net_fax_kit");
                report.IcCardAuthenticationKit = reader.GetIntNullable("card_auth_kit");
                report.ThinprintKit = reader.GetIntNullable("ug33");
                report.PrinterEmulationKit = reader.GetIntNullable("ug34");
                report.SecurityKitF = reader.GetIntNullable("data_security_kit_f");
                report.SearchablePdfKit = reader.GetIntNullable("scan_ext_kit");
                report.Fips1402IpSecKit = reader.GetIntNullable("data_security_kit_10");

                result.Add(report);
            }
            return result;
        }

        /// <summary>
        /// Builds one ErrorsReport per row with device identity and per-event counts. Rank follows
        /// the same database-dependent rule as ReadCounterReports.
        /// </summary>
        internal static List<ErrorsReport> ReadErrorsReports(IDataReader reader)
        {
            List<ErrorsReport> result = new List<ErrorsReport>();

            var dbSettings = ConnectionStringProvider.DatabaseSettings();
            var isFireBird = dbSettings != null && dbSettings.DatabaseType == DatabaseType.Firebird;
            int rankCount = 0;
            while (reader.Read())
            {
                ErrorsReport report = new ErrorsReport();
                report.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                report.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent")),
                };
                report.SerialNumber = reader.GetStringNullable("serial_number");
                report.HostName = reader.GetStringNullable("host_name");
                report.AssetNumber = reader.GetStringNullable("asset_number");
                report.BrandName = reader.GetStringNullable("oem_brand_name");
                report.MacAddress = reader.GetStringNullable("mac_address");
                report.ModelName = reader.GetStringNullable("model_name");
                report.SysLocation = reader.GetStringNullable("sys_location");
                report.Description = reader.GetStringNullable("sys_description");
                report.Tag = Transform(reader.GetStringNullable("tag"));
                report.DiscoveredOn = reader.GetDateTime(reader.GetOrdinal("discovered_on"));
                report.PaperJamCount = reader.GetInt32(reader.GetOrdinal("paper_jam_cnt"));
                report.CoverOpenCount = reader.GetInt32(reader.GetOrdinal("cover_open_cnt"));
                report.TonerLowCount = reader.GetInt32(reader.GetOrdinal("toner_low_cnt"));
                report.TonerEmptyCount = reader.GetInt32(reader.GetOrdinal("toner_empty_cnt"));
                report.LowPaperCount = reader.GetInt32(reader.GetOrdinal("low_paper_cnt"));
                report.NoPaperCount = reader.GetInt32(reader.GetOrdinal("no_paper_cnt"));
                report.WasteTonerAlmostFullCount = reader.GetInt32(reader.GetOrdinal("waste_toner_almost_full_cnt"));
                report.WasteTonerFullCount = reader.GetInt32(reader.GetOrdinal("waste_toner_full_cnt"));
                report.CallForServiceCount = reader.GetInt32(reader.GetOrdinal("call_for_service_cnt"));
                report.MkChangeCount = reader.GetInt32(reader.GetOrdinal("mk_change_cnt"));
                report.EquipmentID = reader.GetStringNullable("equipment_id");
                // Firebird path: rankCount starts at 0 before the loop and is pre-incremented,
                // giving 1, 2, 3 in row order. Other databases use the rank column.
                if (isFireBird)
                {
                    report.Rank = ++rankCount;
                }
                else
                {
                    report.Rank = reader.GetInt64(reader.GetOrdinal("rank"));
                }

                result.Add(report);
            }
            return result;
        }

        /// <summary>
        /// Builds one TonersReport per row, each row carrying a single toner colour of a device.
        /// Level becomes text: 55 gives 55%, -2 gives 5%, and -1, -3 or null give null.
        /// </summary>
        internal static IEnumerable<TonersReport> ReadTonerReports(IDataReader reader)
        {
            List<TonersReport> result = new List<TonersReport>();
            while (reader.Read())
            {
                TonersReport report = new TonersReport();
                report.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                report.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent"))
                };
                report.SerialNumber = reader.GetStringNullable("serial_number");
                report.AssetNumber = reader.GetStringNullable("asset_number");
                report.ModelName = reader.GetStringNullable("model_name");
                report.SysLocation = reader.GetStringNullable("sys_location");
                report.Tag = Transform(reader.GetStringNullable("tag"));
                var tonerValue = TransformTonerValue(reader.GetIntNullable("toner_level"));
                report.Level = tonerValue.HasValue ? $"{tonerValue}%" : null;
                // toner_color is read as a TonerColor and replaced by its localised column label
                // for the current culture.
                report.Toner = Transform(reader.GetEnum<TonerColor>("toner_color"));
                report.DateOfEmpty = reader.GetDateTimeNullable("date_of_empty");
                report.DateOfLow = reader.GetDateTimeNullable("date_of_low");
                report.TonerAddedTime = reader.GetDateTimeNullable("added_time");
                result.Add(report);
            }
            return result;
        }

        /// <summary>
        /// Does not call Read. It takes the Recipient column from the row the reader is already on,
        /// so the caller must have advanced the reader, and the column must be non-null.
        /// </summary>
        internal static string ReadRecipient(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("Recipient"));
        }

        /// <summary>
        /// Hands row iteration to DataReaderMapper.ReadAll, with MapReport as the per-row mapping.
        /// </summary>
        internal static IEnumerable<Report> ReadReports(IDataReader reader)
        {
            return DataReaderMapper.ReadAll<Report>(reader, MapReport);
        }

        /// <summary>
        /// Uses DataReaderMapper.ReadFirst with MapReport to map a single report.
        /// </summary>
        internal static Report ReadReport(IDataReader reader)
        {
            return DataReaderMapper.ReadFirst<Report>(reader, MapReport);
        }

        /// <summary>
        /// Uses DataReaderMapper.ReadFirst with MapReportDetails to map a single detailed report.
        /// </summary>
        internal static ReportDetails ReadReportDetails(IDataReader reader)
        {
            return DataReaderMapper.ReadFirst<ReportDetails>(reader, MapReportDetails);
        }

        /// <summary>
        /// Maps the current row only and never calls Read, so the caller must position the reader.
        /// file_size and unique_file_id may be null, while source_count must be a non-null 64-bit
        /// value.
        /// </summary>
        internal static Report MapReport(IDataReader reader)
        {
            Report report = new Report();

            report.Id = reader.GetInt32(reader.GetOrdinal("report_id"));
            report.Name = reader.GetString(reader.GetOrdinal("report_name"));
            report.TemplateId = reader.GetInt32(reader.GetOrdinal("report_template_id"));
            report.TemplateName = reader.GetString(reader.GetOrdinal("report_template_name"));
            report.PriorityFlag = reader.GetEnum<ReportPriorityFlag>("priority_flag");
            report.FileSize = reader.GetLongNullable("file_size");
            report.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
            report.GeneratedDateTime = reader.GetDateTime(reader.GetOrdinal("generated_time"));
            report.CreatorUserId = reader.GetInt32(reader.GetOrdinal("creator_user_id"));
            report.UniqueFileIdentifier = reader.GetStringNullable("unique_file_id");
            report.Result = reader.GetEnum<GenerationStatus>("result");
            report.SourceData = new ReportSourceData();
            report.SourceData.SourceType = reader.GetEnum<ReportSourceType>("source_type");
            report.SourceData.SourceCount = reader.GetInt64(reader.GetOrdinal("source_count"));

            return report;
        }

        internal static ReportDetails MapReportDetails(IDataReader reader)
        {
            ReportDetails report = new ReportDetails();

            // template_type is checked for DBNull first and cast directly from an int, so a
            // missing template type gives null here rather than an exception.
            ReportTemplateType? templateType =
                !reader.IsDBNull(reader.GetOrdinal("template_type")) ? (ReportTemplateType?)reader.GetInt32(reader.GetOrdinal("template_type")) : (ReportTemplateType?)null;

            report.Id = reader.GetInt32(reader.GetOrdinal("report_id"));
            report.Name = reader.GetString(reader.GetOrdinal("report_name"));
            report.TemplateId = reader.GetInt32(reader.GetOrdinal("report_template_id"));
            report.TemplateName = reader.GetString(reader.GetOrdinal("report_template_name"));
            report.PriorityFlag = reader.GetEnum<ReportPriorityFlag>("priority_flag");
            report.FileSize = reader.GetLongNullable("file_size");
            report.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
            report.GeneratedDateTime = reader.GetDateTime(reader.GetOrdinal("generated_time"));
            report.CreatorUserId = reader.GetInt32(reader.GetOrdinal("creator_user_id"));
            report.UniqueFileIdentifier = reader.GetStringNullable("unique_file_id");
            report.Result = reader.GetEnum<GenerationStatus>("result");
            // For a Custom template, the display name comes from the name column. For a non-null
            // built-in type, it is the enum member's name as text.
            if (templateType != ReportTemplateType.Custom)
                report.templateTemplateName = templateType.ToString();
            else
                report.templateTemplateName = reader.GetString(reader.GetOrdinal("name"));
            report.SourceData = new ReportSourceData();
            report.SourceData.SourceType = reader.GetEnum<ReportSourceType>("source_type");
            report.SourceData.SourceCount = reader.GetInt64(reader.GetOrdinal("source_count"));
            // json_details is required and parsed into ReportDetailInformation. NextReportDate and
            // RangeParameters are then set from their own columns, replacing whatever the JSON
            // held for them.
            report.Details = reader.GetString(reader.GetOrdinal("json_details")).CreateFromJsonString<ReportDetailInformation>();
            report.Details.NextReportDate = reader.GetDateTimeNullable("next_report_date");
            // TemplateType is assigned only when the column was non-null; otherwise it keeps the
            // ReportDetails default.
            if (templateType.HasValue) report.TemplateType = templateType.Value;
            report.Details.RangeParameters = GetRangeParameters(reader);

            return report;
        }

        /// <summary>
        /// Maps each template id to its enabled flag. is_enabled must be non-null, and a repeated
        /// template_id makes Dictionary.Add throw.
        /// </summary>
        internal static Dictionary<int, bool> ReadTemplateEnabledMap(IDataReader reader)
        {
            Dictionary<int, bool> result = new Dictionary<int, bool>();
            while (reader.Read())
            {
                int templateId = reader.GetInt32(reader.GetOrdinal("template_id"));
                bool isEnabled = reader.GetBoolean(reader.GetOrdinal("is_enabled"));
                result.Add(templateId, isEnabled);
            }
            return result;
        }

        /// <summary>
        /// Maps each template id to its report and template names. Both name columns must be
        /// non-null, and a repeated id throws on Add.
        /// </summary>
        internal static IDictionary<int, TemplateNames> ReadTemplateNamesMap(IDataReader reader)
        {
            Dictionary<int, TemplateNames> result = new Dictionary<int, TemplateNames>();
            while (reader.Read())
            {
                int templateId = reader.GetInt32(reader.GetOrdinal("template_id"));
                string reportName = reader.GetString(reader.GetOrdinal("report_name"));
                string templateName = reader.GetString(reader.GetOrdinal("template_name"));
                result.Add(templateId, new TemplateNames { ReportName = reportName, TemplateName = templateName });
            }
            return result;
        }

        /// <summary>
        /// Keys device info by device_id, so two rows for one device throw on Add. serial_number is
        /// read with GetString here and must be non-null, unlike the nullable serial numbers in the
        /// report mappers.
        /// </summary>
        internal static IDictionary<string, ReportDeviceInfo> ReadReportDeviceInfoMap(IDataReader reader)
        {
            Dictionary<string, ReportDeviceInfo> result = new Dictionary<string, ReportDeviceInfo>();
            while (reader.Read())
            {
                ReportDeviceInfo deviceInfo = new ReportDeviceInfo();
                deviceInfo.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                deviceInfo.ModelName = reader.GetStringNullable("model_name");
                deviceInfo.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent"))
                };
                deviceInfo.HostName = reader.GetStringNullable("host_name");
                deviceInfo.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
                deviceInfo.Location = reader.GetStringNullable("sys_location");
                deviceInfo.DeviceTags = Transform(reader.GetStringNullable("tag"));
                result.Add(deviceInfo.DeviceId, deviceInfo);
            }
            return result;
        }

        /// <summary>
        /// Collects template ids in row order into a List; an empty result gives an empty list.
        /// </summary>
        internal static List<int> ReadTemplateIds(IDataReader reader)
        {
            List<int> result = new List<int>();
            while (reader.Read())
            {
                int templateId = reader.GetInt32(reader.GetOrdinal("template_id"));
                result.Add(templateId);
            }
            return result;
        }

        /// <summary>
        /// Builds range settings from the current row without calling Read, so MapReportTemplate
        /// and MapReportDetails call it after positioning the reader.
        /// </summary>
        private static ReportRangeParameters GetRangeParameters(IDataReader reader)
        {
            ReportRangeParameters result = new ReportRangeParameters();

            DateTime? endDateTime = reader.GetDateTimeNullable("end_date_time");
            if (endDateTime.HasValue)
            {
                // SpecifyKind only relabels the value as UTC without shifting the clock time, so
                // the stored time must already be UTC. A stored 08:00 stays 08:00, now with Kind
                // Utc.
                result.EndDateTime = DateTime.SpecifyKind(endDateTime.Value, DateTimeKind.Utc);
            }
            DateTime? startDateTime = reader.GetDateTimeNullable("start_date_time");
            if (startDateTime.HasValue)
            {
                result.StartDateTime = DateTime.SpecifyKind(startDateTime.Value, DateTimeKind.Utc);
            }

            result.StartDaysBefore = reader.GetIntNullable("start_days_before");

            SelectedDayOfWeek? selectedDays = reader.GetEnumNullable<SelectedDayOfWeek>("selected_days");
            int? dayStartTime = reader.GetIntNullable("day_start_time");
            int? dayEndTime = reader.GetIntNullable("day_end_time");

            // Day parameters are created only when at least one of selected days, day start or day
            // end is set. With all three null, DaysParameters keeps the ReportRangeParameters
            // default. A row with only day_end_time set still gets a DaysRangeParameters whose
            // other two fields are null.
            if (selectedDays.HasValue || dayStartTime.HasValue || dayEndTime.HasValue)
            {
                result.DaysParameters = new DaysRangeParameters()
                {
                    SelectedDays = selectedDays,
                    DayStartTime = dayStartTime,
                    DayEndTime = dayEndTime,
                };
            }

            return result;
        }

        /// <summary>
        /// Transform the toner percentage value.
        /// </summary>
        /// <param name="value">
        /// The toner level value.
        /// </param>
        /// <returns>
        /// The <see cref="int?"/>.
        /// </returns>
        private static int? TransformTonerValue(int? value)
        {
            // Null, -1 and -3 give null; -2 gives 5; any other value, including 0 and 100, passes
            // through unchanged. For example, 42 stays 42 and -2 becomes 5.
            if (value.HasValue && value != -1 && value != -3)
            {
                return value == -2 ? (int?)5 : value;
            }

            return null;
        }

        /// <summary>
        /// To transform the toner color to provide localized value.
        /// </summary>
        /// <param name="color">
        /// The TonerColor enum.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string Transform(TonerColor color)
        {
            // Fetches the localiser for CultureInfo.CurrentCulture at call time, so the label
            // depends on the calling thread's culture. The key is RPT_COLUMN_ followed by the
            // upper-cased enum member name, so a member named Abc looks up RPT_COLUMN_ABC.
            return Localizer.Get(CultureInfo.CurrentCulture.Name).Localize("RPT_COLUMN_" + color.ToString().ToUpper());
        }

        /// <summary>
        /// To Transform the Tag value.
        /// </summary>
        /// <param name="value">
        /// The serialized JSON string.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string Transform(string value)
        {
            // A null column returns null without any parsing.
            if (value == null)
            {
                return null;
            }

            // The column holds a JSON array of strings. A null or empty list gives null, so an
            // empty tag array and a missing column look the same. Tags are joined in stored order
            // with a comma and a space, so tags a and b become "a, b".
            List<string> tags = value.CreateFromJsonString<List<string>>();
            if (tags == null || !tags.Any())
            {
                return null;
            }

            return string.Join(", ", tags);
        }

        /// <summary>
        /// Collects every unique_file_id in row order; the column must be non-null in each row
        /// because it is read with GetString.
        /// </summary>
        internal static IEnumerable<string> ReadUniqueFileIds(IDataReader reader)
        {
            List<string> result = new List<string>();
            while (reader.Read())
            {
                string fileName = reader.GetString(reader.GetOrdinal("unique_file_id"));
                result.Add(fileName);
            }

            return result;
        }
    }
}
