/*
 * Turns the rows that report queries return into report domain objects: report templates, template
 * listings, generated reports and per-device counter, property, error and toner rows. Every method
 * is static and takes a reader the caller has already executed. Single-object methods advance the
 * reader once and keep only the first row. List and dictionary methods loop until Read returns
 * false. ReadReport and ReadReportDetails never advance the reader; they map the current row and
 * are handed to DbEntityConverter by GetReports, GetReport and GetReportDetails. Private helpers
 * decode range columns, tag JSON and toner levels the same way for every caller, and one localizer
 * held in a static field supplies the toner color labels.
 */
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Converter;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum;

namespace VELRITIX.DataAccess.Data.Reports.Converters
{
    /// <summary>
    /// Holds no instance state; every member is static, so the class is a set of mapping functions.
    /// Columns are bound by name through GetOrdinal, which throws IndexOutOfRangeException for a
    /// name the reader lacks. A renamed column in a query therefore surfaces here at read time, not
    /// at compile time.
    /// </summary>
    internal class ReportsConverter
    {
        /// <summary>
        /// Resolved once when the type is initialized and shared by every call of
        /// LocalizeTonerColorString. The culture is chosen on each call, not here, so this one
        /// instance serves all cultures.
        /// </summary>
        private static readonly ILocalizer localizer = IoC.Instance().Get<ILocalizer>();

        /// <summary>
        /// Reads at most one row. On an empty reader the caller gets a new ReportTemplate with its
        /// properties at their defaults rather than null, so a missing template cannot be detected
        /// by a null check. GetTemplateTask differs: it throws in that case.
        /// </summary>
        internal static ReportTemplate GetReportTemplate(IDataReader dataReader)
        {
            var template = new ReportTemplate();

            // This is the only Read call, so any further rows the query returns are left unread
            // and ignored.
            if (dataReader.Read())
            {
                template.Id = dataReader.GetInt32(dataReader.GetOrdinal("template_id"));
                template.TemplateName = dataReader.GetString(dataReader.GetOrdinal("template_name"));
                template.ReportName = dataReader.GetString(dataReader.GetOrdinal("report_name"));
                // Enum columns go through the GetEnum extension by column name, while the integer
                // and string columns above use the typed getters with an explicit ordinal lookup.
                template.ReportTemplateType = dataReader.GetEnum<ReportTemplateType>("template_type");
                template.CustomTemplateId = dataReader.GetIntNullable("custom_template_id");
                template.FileFormat = dataReader.GetEnum<ReportFileFormat>("file_format");
                template.SourceType = dataReader.GetEnum<ReportSourceType>("source_type");
                template.ReportFrequency = dataReader.GetEnum<ReportFrequency>("report_frequency");
                // Schedule settings are stored as JSON text. Null, empty or whitespace text yields
                // a fresh default ReportScheduleSettings and never reaches the JSON parser. Only
                // non-blank text is deserialized.
                var scheduleSettingsJson = dataReader.GetStringNullable("schedule_settings");
                template.ReportScheduleSettings =
                    string.IsNullOrWhiteSpace(scheduleSettingsJson) ?
                        new ReportScheduleSettings() :
                        JsonHelpers.CreateFromJsonString<ReportScheduleSettings>(scheduleSettingsJson);
                template.RangeType = dataReader.GetEnum<ReportRangeType>("range_type");
                // The range columns are read from this same current row, so the template query
                // must also select end_date_time, start_date_time, start_days_before,
                // selected_days, day_start_time and day_end_time.
                template.RangeParameters = GetRangeParameters(dataReader);
            }

            return template;
        }

        /// <summary>
        /// Uses the same one-row, default-on-empty rule as GetReportTemplate. This view adds run
        /// history (last and next report date, last update), the creator and the updater and the
        /// latest status. It reads no template name and no range parameters.
        /// </summary>
        internal static ReportTemplateDetails GetReportTemplateDetails(IDataReader dataReader)
        {
            var templateDetails = new ReportTemplateDetails();

            if (dataReader.Read())
            {
                templateDetails.Id = dataReader.GetInt32(dataReader.GetOrdinal("template_id"));
                templateDetails.ReportName = dataReader.GetString(dataReader.GetOrdinal("report_name"));
                templateDetails.FileFormat = dataReader.GetEnum<ReportFileFormat>("file_format");
                templateDetails.LatestStatus = dataReader.GetEnum<GenerationStatus>("latest_status");
                templateDetails.SourceType = dataReader.GetEnum<ReportSourceType>("source_type");
                templateDetails.ReportFrequency = dataReader.GetEnum<ReportFrequency>("report_frequency");
                // The JSON text is captured here and parsed at the end of the block, with the same
                // blank-to-default rule as GetReportTemplate.
                var scheduleSettingsJson = dataReader.GetStringNullable("schedule_settings");
                templateDetails.LastRun = dataReader.GetDateTimeNullable("last_report_date");
                templateDetails.LastUpdate = dataReader.GetDateTimeNullable("last_update");
                // create_by goes through plain GetString, so the query is expected to return a
                // creator for every template. update_by, on the next line, goes through the
                // nullable helper.
                templateDetails.CreatedBy = dataReader.GetString(dataReader.GetOrdinal("create_by"));
                templateDetails.UpdatedBy = dataReader.GetStringNullable("update_by");
                templateDetails.NextReportDate = dataReader.GetDateTimeNullable("next_report_date");
                templateDetails.RangeType = dataReader.GetEnum<ReportRangeType>("range_type");
                templateDetails.ReportScheduleSettings =
                    string.IsNullOrWhiteSpace(scheduleSettingsJson) ?
                        new ReportScheduleSettings() :
                        JsonHelpers.CreateFromJsonString<ReportScheduleSettings>(scheduleSettingsJson);
            }

            return templateDetails;
        }

        /// <summary>
        /// Collects one device_id per row in reader order. Duplicates are kept because the result
        /// is a List, and an empty reader gives an empty list.
        /// </summary>
        internal static IEnumerable<string> GetReportTemplateDevices(IDataReader dataReader)
        {
            List<string> devices = new List<string>();

            while (dataReader.Read())
            {
                string deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                devices.Add(deviceId);
            }
            return devices;
        }

        /// <summary>
        /// Same pattern as GetReportTemplateDevices, for integer view_id values: one entry per row,
        /// order kept, duplicates kept, empty list when there are no rows.
        /// </summary>
        internal static IEnumerable<int> GetReportTemplateViews(IDataReader dataReader)
        {
            List<int> viewIds = new List<int>();

            while (dataReader.Read())
            {
                int viewId = dataReader.GetInt32(dataReader.GetOrdinal("view_id"));
                viewIds.Add(viewId);
            }
            return viewIds;
        }

        /// <summary>
        /// Builds one ReportTemplateRow per row, in reader order, for a template listing. Dates are
        /// turned into millisecond numbers here instead of being kept as DateTime values.
        /// </summary>
        internal static IEnumerable<ReportTemplateRow> GetTemplatesPage(IDataReader dataReader)
        {
            var reportTemplateRows = new List<ReportTemplateRow>();
            while (dataReader.Read())
            {
                var templateRow = new ReportTemplateRow();

                templateRow.Id = dataReader.GetInt32(dataReader.GetOrdinal("template_id"));
                templateRow.IsEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("is_enabled"));
                templateRow.ReportName = dataReader.GetString(dataReader.GetOrdinal("report_name"));
                templateRow.SourceType = dataReader.GetEnum<ReportSourceType>("source_type");
                templateRow.ReportFrequency = dataReader.GetEnum<ReportFrequency>("report_frequency");
                templateRow.LatestStatus = dataReader.GetEnum<GenerationStatus>("latest_status");

                var nextReportDateTime = dataReader.GetDateTimeNullable("next_report_date");
                // A null next_report_date stays null. Otherwise the DateTime goes through
                // DateTimeUtil.DateTimeToMilliSec and is cast to long, so NextReportDate carries a
                // number. The next two lines repeat the pattern for last_report_date.
                templateRow.NextReportDate = nextReportDateTime == null ? null : (long)DateTimeUtil.DateTimeToMilliSec((DateTime)nextReportDateTime);

                var lastReportDateTime = dataReader.GetDateTimeNullable("last_report_date");
                templateRow.LastReportDate = lastReportDateTime == null ? null : (long)DateTimeUtil.DateTimeToMilliSec((DateTime)lastReportDateTime);
                // source_count is read here with GetInt32, while ReadReport reads a column of the
                // same name with GetInt64. Each query must return a type that its typed getter
                // accepts.
                templateRow.SourceCount = dataReader.GetInt32(dataReader.GetOrdinal("source_count"));

                templateRow.CreateBy = dataReader.GetString(dataReader.GetOrdinal("create_by"));
                reportTemplateRows.Add(templateRow);
            }

            return reportTemplateRows;
        }

        /// <summary>
        /// Returns total_count from the first row, or 0 when the reader has no rows. An empty
        /// result and a real count of zero therefore look the same to the caller.
        /// </summary>
        internal static int GetTotalCount(IDataReader dataReader)
        {
            int result = 0;

            if (dataReader.Read())
            {
                result = dataReader.GetInt32(dataReader.GetOrdinal("total_count"));
            }

            return result;
        }

        /// <summary>
        /// Unlike the other single-row readers, this one treats an empty reader as an absent
        /// template and raises ReportTemplateNotFoundException.
        /// </summary>
        internal static int? GetTemplateTask(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                throw new ReportTemplateNotFoundException();
            }
            else
            {
                // When the row exists, task_id is returned through the nullable helper. A template
                // that exists but has no task is thereby reported differently from a template that
                // is absent, which throws above.
                return dataReader.GetIntNullable("task_id");
            }
        }

        /// <summary>
        /// Reads the first row into a ReportTemplateDbModel holding both the definition and the
        /// runtime state: enabled flag, latest status, task id and next run. An empty reader
        /// returns a default model.
        /// </summary>
        internal static ReportTemplateDbModel GetTemplateProperties(IDataReader dataReader)
        {
            var templateDbModel = new ReportTemplateDbModel();

            if (dataReader.Read())
            {
                templateDbModel.Id = dataReader.GetInt32(dataReader.GetOrdinal("template_id"));
                templateDbModel.TemplateName = dataReader.GetString(dataReader.GetOrdinal("template_name"));
                templateDbModel.ReportName = dataReader.GetString(dataReader.GetOrdinal("report_name"));
                templateDbModel.ReportTemplateType = dataReader.GetEnum<ReportTemplateType>("template_type");
                templateDbModel.CustomTemplateId = dataReader.GetIntNullable("custom_template_id");
                templateDbModel.FileFormat = dataReader.GetEnum<ReportFileFormat>("file_format");
                templateDbModel.IsEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("is_enabled"));
                templateDbModel.LatestStatus = dataReader.GetEnum<GenerationStatus>("latest_status");
                templateDbModel.SourceType = dataReader.GetEnum<ReportSourceType>("source_type");
                templateDbModel.ReportFrequency = dataReader.GetEnum<ReportFrequency>("report_frequency");
                var scheduleSettingsJson = dataReader.GetStringNullable("schedule_settings");
                templateDbModel.ReportScheduleSettings =
                    string.IsNullOrWhiteSpace(scheduleSettingsJson) ?
                        new ReportScheduleSettings() :
                        JsonHelpers.CreateFromJsonString<ReportScheduleSettings>(scheduleSettingsJson);
                // task_id goes through the nullable helper here, whereas GetTemplatesTasks reads
                // the same column with GetInt32 and needs a value in every row.
                templateDbModel.TaskId = dataReader.GetIntNullable("task_id");
                var nextReportDateTime = dataReader.GetDateTimeNullable("next_report_date");
                // Same conversion as GetTemplatesPage: a present date becomes milliseconds via
                // DateTimeUtil and is cast to long, and an absent one stays null.
                templateDbModel.NextReportDate = nextReportDateTime == null ? null : (long)DateTimeUtil.DateTimeToMilliSec((DateTime)nextReportDateTime);
            }

            return templateDbModel;
        }

        /// <summary>
        /// Gathers task_id from every row with GetInt32, so the feeding query is expected to return
        /// only rows that have a task. Order follows the reader and duplicates are kept.
        /// </summary>
        internal static IEnumerable<int> GetTemplatesTasks(IDataReader dataReader)
        {
            List<int> tasks = new List<int>();

            while (dataReader.Read())
            {
                int taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
                tasks.Add(taskId);
            }
            return tasks;
        }

        /// <summary>
        /// Maps each template_id to its task id, which may be absent. Dictionary.Add throws
        /// ArgumentException when a template_id repeats, so each template must appear at most once.
        /// The dictionary does not promise to keep row order.
        /// </summary>
        internal static IDictionary<int, int?> GetTemplatesTasksWithNullableValues(IDataReader dataReader)
        {
            var tasksInfo = new Dictionary<int, int?>();

            while (dataReader.Read())
            {
                int templateId = dataReader.GetInt32(dataReader.GetOrdinal("template_id"));
                int? taskId = dataReader.GetIntNullable("task_id");
                tasksInfo.Add(templateId, taskId);
            }

            return tasksInfo;
        }

        /// <summary>
        /// Builds one CounterReport per device row: identity columns followed by a long series of
        /// page counters. The database type is checked once before the loop. On MySQL the rank is
        /// generated here; on any other database it comes from the query's rank column.
        /// </summary>
        internal static IEnumerable<CounterReport> GetCountersReport(IDataReader dataReader)
        {
            List<CounterReport> result = new List<CounterReport>();
            var databaseSettings = ConnectionStringProvider.DatabaseSettings();
            // The property pattern is false when DatabaseSettings returns null or reports a
            // different type. Both cases fall through to reading the rank column.
            bool isMySql = (databaseSettings is { DatabaseType: DatabaseType.MySQL });
            // Shared across loop iterations. With three rows on MySQL, the pre-increment assigns
            // ranks 1, 2 and 3 in reader order. The counter is local, so every call starts again
            // at 1.
            int maxRank = 0;

            while (dataReader.Read())
            {
                CounterReport deviceRow = new CounterReport();
                // This query names the id column deviceId, not device_id as in the other device
                // readers.
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("deviceId"));
                // IpAddress pairs the address, which may be absent, with is_local_device_agent,
                // which is read as a required boolean. The same block is repeated in every device
                // reader below.
                deviceRow.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = dataReader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"))
                };
                deviceRow.SerialNumber = dataReader.GetStringNullable("serial_number");
                deviceRow.HostName = dataReader.GetStringNullable("host_name");
                deviceRow.AssetNumber = dataReader.GetStringNullable("asset_number");
                deviceRow.BrandName = dataReader.GetStringNullable("oem_brand_name");
                deviceRow.MacAddress = dataReader.GetStringNullable("mac_address");
                deviceRow.ModelName = dataReader.GetStringNullable("model_name");
                deviceRow.SysLocation = dataReader.GetStringNullable("sys_location");
                deviceRow.Description = dataReader.GetStringNullable("sys_description");
                // The tag column holds a JSON list. GetTagValue flattens it into one
                // comma-separated string for display.
                deviceRow.Tag = GetTagValue(dataReader.GetStringNullable("tag"));
                // DiscoveredOn is converted to local time here. ToLocalTime treats a value of
                // Unspecified kind as UTC, so the stored value is interpreted as UTC. The
                // properties, common and errors readers keep discovered_on as read.
                deviceRow.DiscoveredOn = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on")).ToLocalTime();
                deviceRow.EquipmentID = dataReader.GetStringNullable("equipment_id");

                if (isMySql)
                {
                    deviceRow.Rank = ++maxRank;
                }
                else
                {
                    // On any database other than MySQL, rank is read as a 64-bit value, so the
                    // column must be of a type GetInt64 accepts.
                    deviceRow.Rank = dataReader.GetInt64(dataReader.GetOrdinal("rank"));
                }

                // Each counter goes through the nullable long helper, so the query may leave out a
                // value for any counter a device does not report. The row is not rejected in that
                // case.
                deviceRow.TotalBlackWhiteResult = dataReader.GetLongNullable("total_black_white");
                deviceRow.TotalCopierPagesResult = dataReader.GetLongNullable("total_copier");
                deviceRow.FaxBlackAndWhite = dataReader.GetLongNullable("fax_black_and_white");
                deviceRow.TotalPrintedPagesResult = dataReader.GetLongNullable("total_printed");
                deviceRow.TotalTotal = dataReader.GetLongNullable("total_total");
                deviceRow.TotalScannedPagesResult = dataReader.GetLongNullable("total_scanned");
                deviceRow.TotalFullColorResult = dataReader.GetLongNullable("total_full_color");
                deviceRow.FullColorPrintedPagesLevel1 = dataReader.GetLongNullable("full_color_level1");
                deviceRow.FullColorPrintedPagesLevel2 = dataReader.GetLongNullable("full_color_level2");
                deviceRow.FullColorPrintedPagesLevel3 = dataReader.GetLongNullable("full_color_level3");
                deviceRow.TotalSingleColorResult = dataReader.GetLongNullable("total_single_color");
                deviceRow.CopierTotalScaned = dataReader.GetLongNullable("copier_total_scaned");
                deviceRow.FaxTotalScaned = dataReader.GetLongNullable("fax_total_scaned");
                deviceRow.OtherTotalScaned = dataReader.GetLongNullable("other_total_scaned");
                deviceRow.CopierBlackAndWhite = dataReader.GetLongNullable("copier_black_and_white");
                deviceRow.PrinterBlackAndWhite = dataReader.GetLongNullable("printer_black_and_white");
                DateTime? addedTime = dataReader.GetDateTimeNullable("added_time");
                // Only a present timestamp is shifted with ToLocalTime. An absent one passes
                // through unchanged.
                deviceRow.CounterAddedTime = addedTime != null ? addedTime.Value.ToLocalTime() : addedTime;
                deviceRow.A3BlackAndWhite = dataReader.GetLongNullable("a3_black_and_white");
                deviceRow.A3FullColor = dataReader.GetLongNullable("a3_full_color");
                deviceRow.A3FullColorHigh = dataReader.GetLongNullable("a3_full_color_high");
                deviceRow.A3FullColorLow = dataReader.GetLongNullable("a3_full_color_low");
                deviceRow.A3FullColorMiddle = dataReader.GetLongNullable("a3_full_color_middle");
                deviceRow.A3SingleColor = dataReader.GetLongNullable("a3_single_color");
                deviceRow.A4BlackAndWhite = dataReader.GetLongNullable("a4_black_and_white");
                deviceRow.A4FullColor = dataReader.GetLongNullable("a4_full_color");
                deviceRow.A4FullColorHigh = dataReader.GetLongNullable("a4_full_color_high");
                deviceRow.A4FullColorLow = dataReader.GetLongNullable("a4_full_color_low");
                deviceRow.A4FullColorMiddle = dataReader.GetLongNullable("a4_full_color_middle");
                deviceRow.A4SingleColor = dataReader.GetLongNullable("a4_single_color");
                deviceRow.A5BlackAndWhite = dataReader.GetLongNullable("a5_black_and_white");
                deviceRow.A5FullColor = dataReader.GetLongNullable("a5_full_color");
                deviceRow.A5FullColorHigh = dataReader.GetLongNullable("a5_full_color_high");
                deviceRow.A5FullColorLow = dataReader.GetLongNullable("a5_full_color_low");
                deviceRow.A5FullColorMiddle = dataReader.GetLongNullable("a5_full_color_middle");
                deviceRow.A5SingleColor = dataReader.GetLongNullable("a5_single_color");
                deviceRow.B4BlackAndWhite = dataReader.GetLongNullable("b4_black_and_white");
                deviceRow.B4FullColor = dataReader.GetLongNullable("b4_full_color");
                deviceRow.B4FullColorHigh = dataReader.GetLongNullable("b4_full_color_high");
                deviceRow.B4FullColorLow = dataReader.GetLongNullable("b4_full_color_low");
                deviceRow.B4FullColorMiddle = dataReader.GetLongNullable("b4_full_color_middle");
                deviceRow.B4SingleColor = dataReader.GetLongNullable("b4_single_color");
                deviceRow.B5BlackAndWhite = dataReader.GetLongNullable("b5_black_and_white");
                deviceRow.B5FullColor = dataReader.GetLongNullable("b5_full_color");
                deviceRow.B5FullColorHigh = dataReader.GetLongNullable("b5_full_color_high");
                deviceRow.B5FullColorLow = dataReader.GetLongNullable("b5_full_color_low");
                deviceRow.B5FullColorMiddle = dataReader.GetLongNullable("b5_full_color_middle");
                deviceRow.B5SingleColor = dataReader.GetLongNullable("b5_single_color");
                deviceRow.Banner1BlackAndWhite = dataReader.GetLongNullable("banner1_black_and_white");
                deviceRow.Banner1FullColor = dataReader.GetLongNullable("banner1_full_color");
                deviceRow.Banner1FullColorHigh = dataReader.GetLongNullable("banner1_full_color_high");
                deviceRow.Banner1FullColorLow = dataReader.GetLongNullable("banner1_full_color_low");
                deviceRow.Banner1FullColorMiddle = dataReader.GetLongNullable("banner1_full_color_middle");
                deviceRow.Banner1SingleColor = dataReader.GetLongNullable("banner1_single_color");
                deviceRow.Banner2BlackAndWhite = dataReader.GetLongNullable("banner2_black_and_white");
                deviceRow.Banner2FullColor = dataReader.GetLongNullable("banner2_full_color");
                deviceRow.Banner2FullColorHigh = dataReader.GetLongNullable("banner2_full_color_high");
                deviceRow.Banner2FullColorLow = dataReader.GetLongNullable("banner2_full_color_low");
                deviceRow.Banner2FullColorMiddle = dataReader.GetLongNullable("banner2_full_color_middle");
                deviceRow.Banner2SingleColor = dataReader.GetLongNullable("banner2_single_color");
                deviceRow.CopierFullColor = dataReader.GetLongNullable("copier_full_color");
                deviceRow.CopierFullColorHigh = dataReader.GetLongNullable("copier_full_color_high");
                deviceRow.CopierFullColorLow = dataReader.GetLongNullable("copier_full_color_low");
                deviceRow.CopierFullColorMiddle = dataReader.GetLongNullable("copier_full_color_middle");
                deviceRow.CopierSingleColor = dataReader.GetLongNullable("copier_single_color");
                deviceRow.DuplexOneSided = dataReader.GetLongNullable("duplex_one_side");
                deviceRow.DuplexTwoSided = dataReader.GetLongNullable("duplex_two_side");
                deviceRow.DuplexTotal = dataReader.GetLongNullable("duplex_total");
                deviceRow.FolioBlackAndWhite = dataReader.GetLongNullable("folio_black_and_white");
                deviceRow.FolioFullColor = dataReader.GetLongNullable("folio_full_color");
                deviceRow.FolioFullColorHigh = dataReader.GetLongNullable("folio_full_color_high");
                deviceRow.FolioFullColorLow = dataReader.GetLongNullable("folio_full_color_low");
                deviceRow.FolioFullColorMiddle = dataReader.GetLongNullable("folio_full_color_middle");
                deviceRow.FolioSingleColor = dataReader.GetLongNullable("folio_single_color");
                deviceRow.FourInOneTotal = dataReader.GetLongNullable("fourinone_total");
                deviceRow.LedgerBlackAndWhite = dataReader.GetLongNullable("ledger_black_and_white");
                deviceRow.LedgerFullColor = dataReader.GetLongNullable("ledger_full_color");
                deviceRow.LedgerFullColorHigh = dataReader.GetLongNullable("ledger_full_color_high");
                deviceRow.LedgerFullColorLow = dataReader.GetLongNullable("ledger_full_color_low");
                deviceRow.LedgerFullColorMiddle = dataReader.GetLongNullable("ledger_full_color_middle");
                deviceRow.LedgerSingleColor = dataReader.GetLongNullable("ledger_single_color");
                deviceRow.LegalBlackAndWhite = dataReader.GetLongNullable("legal_black_and_white");
                deviceRow.LegalFullColor = dataReader.GetLongNullable("legal_full_color");
                deviceRow.LegalFullColorHigh = dataReader.GetLongNullable("legal_full_color_high");
                deviceRow.LegalFullColorLow = dataReader.GetLongNullable("legal_full_color_low");
                deviceRow.LegalFullColorMiddle = dataReader.GetLongNullable("legal_full_color_middle");
                deviceRow.LegalSingleColor = dataReader.GetLongNullable("legal_single_color");
                deviceRow.LetterBlackAndWhite = dataReader.GetLongNullable("letter_black_and_white");
                deviceRow.LetterFullColor = dataReader.GetLongNullable("letter_full_color");
                deviceRow.LetterFullColorHigh = dataReader.GetLongNullable("letter_full_color_high");
                deviceRow.LetterFullColorLow = dataReader.GetLongNullable("letter_full_color_low");
                deviceRow.LetterFullColorMiddle = dataReader.GetLongNullable("letter_full_color_middle");
                deviceRow.LetterSingleColor = dataReader.GetLongNullable("letter_single_color");
                deviceRow.OneInOneTotal = dataReader.GetLongNullable("oneinone_total");
                deviceRow.Other1BlackAndWhite = dataReader.GetLongNullable("other1_black_and_white");
                deviceRow.Other1FullColor = dataReader.GetLongNullable("other1_full_color");
                deviceRow.Other1FullColorHigh = dataReader.GetLongNullable("other1_full_color_high");
                deviceRow.Other1FullColorLow = dataReader.GetLongNullable("other1_full_color_low");
                deviceRow.Other1FullColorMiddle = dataReader.GetLongNullable("other1_full_color_middle");
                deviceRow.Other1SingleColor = dataReader.GetLongNullable("other1_single_color");
                deviceRow.Other2BlackAndWhite = dataReader.GetLongNullable("other2_black_and_white");
                deviceRow.Other2FullColor = dataReader.GetLongNullable("other2_full_color");
                deviceRow.Other2FullColorHigh = dataReader.GetLongNullable("other2_full_color_high");
                deviceRow.Other2FullColorLow = dataReader.GetLongNullable("other2_full_color_low");
                deviceRow.Other2FullColorMiddle = dataReader.GetLongNullable("other2_full_color_middle");
                deviceRow.Other2SingleColor = dataReader.GetLongNullable("other2_single_color");
                deviceRow.PrinterFullColor = dataReader.GetLongNullable("printer_full_color");
                deviceRow.PrinterFullColorHigh = dataReader.GetLongNullable("printer_full_color_high");
                deviceRow.PrinterFullColorLow = dataReader.GetLongNullable("printer_full_color_low");
                deviceRow.PrinterFullColorMiddle = dataReader.GetLongNullable("printer_full_color_middle");
                deviceRow.SimplexTotal = dataReader.GetLongNullable("simplex_total");
                deviceRow.StatementBlackAndWhite = dataReader.GetLongNullable("statement_black_and_white");
                deviceRow.StatementFullColor = dataReader.GetLongNullable("statement_full_color");
                deviceRow.StatementFullColorHigh = dataReader.GetLongNullable("statement_full_color_high");
                deviceRow.StatementFullColorLow = dataReader.GetLongNullable("statement_full_color_low");
                deviceRow.StatementFullColorMiddle = dataReader.GetLongNullable("statement_full_color_middle");
                deviceRow.StatementSingleColor = dataReader.GetLongNullable("statement_single_color");
                // The per-size totals after the detailed counters use the same column names that
                // GetPropertiesReport reads, so both queries follow one naming scheme for these
                // totals.
                deviceRow.A3Total = dataReader.GetLongNullable("a3_total");
                deviceRow.B4Total = dataReader.GetLongNullable("b4_total");
                deviceRow.A4Total = dataReader.GetLongNullable("a4_total");
                deviceRow.B5Total = dataReader.GetLongNullable("b5_total");
                deviceRow.A5Total = dataReader.GetLongNullable("a5_total");
                deviceRow.FolioTotal = dataReader.GetLongNullable("folio_total");
                deviceRow.LedgerTotal = dataReader.GetLongNullable("ledger_total");
                deviceRow.LegalTotal = dataReader.GetLongNullable("legal_total");
                deviceRow.LetterTotal = dataReader.GetLongNullable("letter_total");
                deviceRow.StatementTotal = dataReader.GetLongNullable("statement_total");
                deviceRow.Banner1Total = dataReader.GetLongNullable("banner1_total");
                deviceRow.Banner2Total = dataReader.GetLongNullable("banner2_total");
                deviceRow.Other1Total = dataReader.GetLongNullable("other1_total");
                deviceRow.Other2Total = dataReader.GetLongNullable("other2_total");
                deviceRow.TwoInOneTotal = dataReader.GetLongNullable("twoinone_total");
                // A row is added only after all its columns have been read. An exception on any
                // required column ends the whole call, and no partial list is returned.
                result.Add(deviceRow);
            }

            return result;
        }

        /// <summary>
        /// Returns one tuple per row: device id, the color_mono flag and the support_dual_container
        /// flag, either flag possibly absent. Tuple compares by value, so the HashSet collapses
        /// rows whose three items are all equal. Two rows for the same device with different flags
        /// are both kept.
        /// </summary>
        internal static HashSet<Tuple<string, bool?, bool?>> GetDevicesCapability(IDataReader dataReader)
        {
            HashSet<Tuple<string, bool?, bool?>> result = new HashSet<Tuple<string, bool?, bool?>>();

            while (dataReader.Read())
            {
                string deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                var isColor = dataReader.GetBooleanNullable("color_mono");
                var isSupportDualContainer = dataReader.GetBooleanNullable("support_dual_container");
                result.Add(new Tuple<string, bool?, bool?>(deviceId, isColor, isSupportDualContainer));
            }

            return result;
        }

        /// <summary>
        /// Builds PropertiesReport rows that combine device identity, hardware capabilities,
        /// counter totals, firmware versions and two sets of four toner levels. There is no rank
        /// handling and no local-time conversion here, unlike GetCountersReport.
        /// </summary>
        internal static IEnumerable<PropertiesReport> GetPropertiesReport(IDataReader dataReader)
        {
            List<PropertiesReport> result = new List<PropertiesReport>();

            while (dataReader.Read())
            {
                PropertiesReport deviceRow = new PropertiesReport();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                deviceRow.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = dataReader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"))
                };
                deviceRow.SerialNumber = dataReader.GetStringNullable("serial_number");
                deviceRow.BrandName = dataReader.GetStringNullable("oem_brand_name");
                deviceRow.ModelName = dataReader.GetStringNullable("model_name");
                deviceRow.SysLocation = dataReader.GetStringNullable("sys_location");
                deviceRow.Description = dataReader.GetStringNullable("sys_description");
                deviceRow.Tag = GetTagValue(dataReader.GetStringNullable("tag"));
                deviceRow.PrintSpeed = dataReader.GetIntNullable("print_speed");
                deviceRow.EquipmentId = dataReader.GetStringNullable("equipment_id");
                deviceRow.HostName = dataReader.GetStringNullable("host_name");
                deviceRow.AssetNumber = dataReader.GetStringNullable("asset_number");
                deviceRow.MacAddress = dataReader.GetStringNullable("mac_address");
                deviceRow.SysLocation = dataReader.GetStringNullable("sys_location");

                try
                {
                    // status is read as a byte, cast to DeviceStatus and turned into display text
                    // by DeviceStatuses.Map. Any exception from the read, the cast or the mapping
                    // puts the text "Not Connected" in its place, so a bad status never fails the
                    // row.
                    deviceRow.Status = Utility.DomainModel.Device.DeviceStatuses.Map((DeviceStatus)dataReader.GetByte(dataReader.GetOrdinal("status")));
                }
                catch (Exception)
                {
                    deviceRow.Status = "Not Connected";
                }

                // discovered_on is kept as read. counter_added_time and toner_added_time below are
                // likewise not converted to local time.
                deviceRow.DiscoveredOn = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on"));
                deviceRow.IsColor = dataReader.GetBooleanNullable("color_mono");
                deviceRow.IsSupportDuplex = dataReader.GetBooleanNullable("support_duplexer");
                deviceRow.TotalMemory = dataReader.GetIntNullable("total_memory");
                deviceRow.IsSupportHddSsd = dataReader.GetBooleanNullable("support_hdd_ssd");
                deviceRow.IsSupportPunch = dataReader.GetBooleanNullable("support_punch");
                deviceRow.IsSupportStaple = dataReader.GetBooleanNullable("support_staple");

                deviceRow.TotalBlackWhiteResult = dataReader.GetLongNullable("total_black_white");
                deviceRow.TotalCopierPagesResult = dataReader.GetLongNullable("total_copier");
                deviceRow.FaxBlackAndWhite = dataReader.GetLongNullable("fax_black_and_white");
                deviceRow.TotalPrintedPagesResult = dataReader.GetLongNullable("total_printed");
                deviceRow.TotalTotal = dataReader.GetLongNullable("total_total");
                deviceRow.TotalScannedPagesResult = dataReader.GetLongNullable("total_scanned");
                deviceRow.TotalFullColorResult = dataReader.GetLongNullable("total_full_color");
                deviceRow.FullColorPrintedPagesLevel1 = dataReader.GetLongNullable("full_color_level1");
                deviceRow.FullColorPrintedPagesLevel2 = dataReader.GetLongNullable("full_color_level2");
                deviceRow.FullColorPrintedPagesLevel3 = dataReader.GetLongNullable("full_color_level3");
                deviceRow.TotalSingleColorResult = dataReader.GetLongNullable("total_single_color");
                deviceRow.CopierTotalScaned = dataReader.GetLongNullable("copier_total_scaned");
                deviceRow.FaxTotalScaned = dataReader.GetLongNullable("fax_total_scaned");
                deviceRow.OtherTotalScaned = dataReader.GetLongNullable("other_total_scaned");
                deviceRow.DuplexOneSided = dataReader.GetLongNullable("duplex_one_side");
                deviceRow.DuplexTwoSided = dataReader.GetLongNullable("duplex_two_side");
                deviceRow.FourInOneTotal = dataReader.GetLongNullable("fourinone_total");
                deviceRow.OneInOneTotal = dataReader.GetLongNullable("oneinone_total");
                deviceRow.A3Total = dataReader.GetLongNullable("a3_total");
                deviceRow.B4Total = dataReader.GetLongNullable("b4_total");
                deviceRow.A4Total = dataReader.GetLongNullable("a4_total");
                deviceRow.B5Total = dataReader.GetLongNullable("b5_total");
                deviceRow.A5Total = dataReader.GetLongNullable("a5_total");
                deviceRow.FolioTotal = dataReader.GetLongNullable("folio_total");
                deviceRow.LedgerTotal = dataReader.GetLongNullable("ledger_total");
                deviceRow.LegalTotal = dataReader.GetLongNullable("legal_total");
                deviceRow.LetterTotal = dataReader.GetLongNullable("letter_total");
                deviceRow.StatementTotal = dataReader.GetLongNullable("statement_total");
                deviceRow.Banner1Total = dataReader.GetLongNullable("banner1_total");
                deviceRow.Banner2Total = dataReader.GetLongNullable("banner2_total");
                deviceRow.Other1Total = dataReader.GetLongNullable("other1_total");
                deviceRow.Other2Total = dataReader.GetLongNullable("other2_total");
                deviceRow.TwoInOneTotal = dataReader.GetLongNullable("twoinone_total");
                // In this query the counters' timestamp column is counter_added_time;
                // GetCountersReport reads it as added_time.
                deviceRow.CounterAddedTime = dataReader.GetDateTimeNullable("counter_added_time");

                deviceRow.SystemFirmware = dataReader.GetStringNullable("system_firmware");
                deviceRow.EngineFirmware = dataReader.GetStringNullable("engine_firmware");
                deviceRow.FaxFirmwarePort1 = dataReader.GetStringNullable("fax_firmware_port1");
                deviceRow.FaxFirmwarePort2 = dataReader.GetStringNullable("fax_firmware_port2");
                deviceRow.NicFirmware = dataReader.GetStringNullable("nic_firmware");
                deviceRow.ScannerFirmware = dataReader.GetStringNullable("scanner_firmware");
                deviceRow.PanelFirmware = dataReader.GetStringNullable("panel_firmware");
                deviceRow.HyPasFirmware = dataReader.GetStringNullable("hypas_emd_firmware");
                deviceRow.BrowserFirmware = dataReader.GetStringNullable("browser_firmware");

                // Each raw toner level passes through ConvertTonerLevelForReport. A raw -2 becomes
                // 5, -1, -3 and absent values become null, and an ordinary value such as 40 stays
                // 40. The second group of four uses the columns ending in 2.
                deviceRow.Black = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_black"));
                deviceRow.Magenta = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_magenta"));
                deviceRow.Cyan = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_cyan"));
                deviceRow.Yellow = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_yellow"));
                deviceRow.Black2 = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_black2"));
                deviceRow.Magenta2 = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_magenta2"));
                deviceRow.Cyan2 = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_cyan2"));
                deviceRow.Yellow2 = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level_yellow2"));
                deviceRow.TonerAddedTime = dataReader.GetDateTimeNullable("toner_added_time");

                result.Add(deviceRow);
            }

            return result;
        }

        /// <summary>
        /// Returns a concrete List of CommonReport rows that mix identity, capabilities, a numeric
        /// status, firmware versions, event counts and option kit values.
        /// </summary>
        internal static List<CommonReport> GetCommonDeviceReport(IDataReader dataReader)
        {
            List<CommonReport> result = new List<CommonReport>();

            while (dataReader.Read())
            {
                CommonReport deviceRow = new CommonReport();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                deviceRow.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = dataReader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"))
                };
                deviceRow.SerialNumber = dataReader.GetStringNullable("serial_number");
                deviceRow.HostName = dataReader.GetStringNullable("host_name");
                deviceRow.AssetNumber = dataReader.GetStringNullable("asset_number");
                deviceRow.BrandName = dataReader.GetStringNullable("oem_brand_name");
                deviceRow.MacAddress = dataReader.GetStringNullable("mac_address");
                deviceRow.ModelName = dataReader.GetStringNullable("model_name");
                deviceRow.SysLocation = dataReader.GetStringNullable("sys_location");
                deviceRow.Description = dataReader.GetStringNullable("sys_description");
                deviceRow.Tag = GetTagValue(dataReader.GetStringNullable("tag"));
                deviceRow.DiscoveredOn = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on"));
                deviceRow.IsColor = dataReader.GetBooleanNullable("color_mono");
                deviceRow.IsSupportDuplex = dataReader.GetBooleanNullable("support_duplexer");
                deviceRow.TotalMemory = dataReader.GetIntNullable("total_memory");
                deviceRow.IsSupportHddSsd = dataReader.GetBooleanNullable("support_hdd_ssd");
                deviceRow.IsSupportPunch = dataReader.GetBooleanNullable("support_punch");
                deviceRow.IsSupportStaple = dataReader.GetBooleanNullable("support_staple");

                try
                {
                    // Status stays numeric here, whereas GetPropertiesReport maps it to text. Any
                    // failure to read it as a byte stores the fixed code 12 instead.
                    deviceRow.Status = dataReader.GetByte(dataReader.GetOrdinal("status"));
                }
                catch (Exception)
                {
                    deviceRow.Status = 12;
                }

                deviceRow.SystemFirmware = dataReader.GetStringNullable("system_firmware");
                deviceRow.EngineFirmware = dataReader.GetStringNullable("engine_firmware");
                deviceRow.FaxFirmwarePort1 = dataReader.GetStringNullable("fax_firmware_port1");
                deviceRow.FaxFirmwarePort2 = dataReader.GetStringNullable("fax_firmware_port2");
                deviceRow.NicFirmware = dataReader.GetStringNullable("nic_firmware");
                deviceRow.ScannerFirmware = dataReader.GetStringNullable("scanner_firmware");
                deviceRow.PanelFirmware = dataReader.GetStringNullable("panel_firmware");
                deviceRow.HyPasFirmware = dataReader.GetStringNullable("hypas_emd_firmware");
                deviceRow.BrowserFirmware = dataReader.GetStringNullable("browser_firmware");

                // These ten event counts use GetInt32 with no null handling, so the query must
                // supply a number in every one of these columns for every row.
                deviceRow.PaperJamCount = dataReader.GetInt32(dataReader.GetOrdinal("paper_jam_cnt"));
                deviceRow.CoverOpenCount = dataReader.GetInt32(dataReader.GetOrdinal("cover_open_cnt"));
                deviceRow.TonerLowCount = dataReader.GetInt32(dataReader.GetOrdinal("toner_low_cnt"));
                deviceRow.TonerEmptyCount = dataReader.GetInt32(dataReader.GetOrdinal("toner_empty_cnt"));
                deviceRow.LowPaperCount = dataReader.GetInt32(dataReader.GetOrdinal("low_paper_cnt"));
                deviceRow.NoPaperCount = dataReader.GetInt32(dataReader.GetOrdinal("no_paper_cnt"));
                deviceRow.WasteTonerAlmostFullCount = dataReader.GetInt32(dataReader.GetOrdinal("waste_toner_almost_full_cnt"));
                deviceRow.WasteTonerFullCount = dataReader.GetInt32(dataReader.GetOrdinal("waste_toner_full_cnt"));
                deviceRow.CallForServiceCount = dataReader.GetInt32(dataReader.GetOrdinal("call_for_service_cnt"));
                deviceRow.MkChangeCount = dataReader.GetInt32(dataReader.GetOrdinal("mk_change_cnt"));
                deviceRow.PrintSpeed = dataReader.GetIntNullable("print_speed");
                deviceRow.EquipmentId = dataReader.GetStringNullable("equipment_id");
                // The kit columns are read as nullable integers. The columns ug33 and ug34 feed
                // two of these kit properties under those names.
                deviceRow.SecurityKit = dataReader.GetIntNullable("data_security_kit");
                deviceRow.DocumentGuardKit = dataReader.GetIntNullable("printed_doc_guard_kit");
                deviceRow.InternetFaxKit = dataReader.GetIntNullable("net_fax_kit");
                deviceRow.IcCardAuthenticationKit = dataReader.GetIntNullable("card_auth_kit");
                deviceRow.ThinprintKit = dataReader.GetIntNullable("ug33");
                deviceRow.PrinterEmulationKit = dataReader.GetIntNullable("ug34");
                deviceRow.SecurityKitF = dataReader.GetIntNullable("data_security_kit_f");
                deviceRow.SearchablePdfKit = dataReader.GetIntNullable("scan_ext_kit");
                deviceRow.Fips1402IpSecKit = dataReader.GetIntNullable("data_security_kit_10");

                result.Add(deviceRow);
            }

            return result;
        }

        /// <summary>
        /// Builds ErrorsReport rows with identity columns and the same ten event counts as
        /// GetCommonDeviceReport. Ranking follows the MySQL rule of GetCountersReport, with its own
        /// local counter, so each call restarts at 1.
        /// </summary>
        internal static List<ErrorsReport> GetErrorsReport(IDataReader dataReader)
        {
            List<ErrorsReport> result = new List<ErrorsReport>();
            var databaseSettings = ConnectionStringProvider.DatabaseSettings();
            bool isMySql = (databaseSettings is { DatabaseType: DatabaseType.MySQL });
            int maxRank = 0;

            while (dataReader.Read())
            {
                ErrorsReport deviceRow = new ErrorsReport();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                deviceRow.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = dataReader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"))
                };
                deviceRow.SerialNumber = dataReader.GetStringNullable("serial_number");
                deviceRow.HostName = dataReader.GetStringNullable("host_name");
                deviceRow.AssetNumber = dataReader.GetStringNullable("asset_number");
                deviceRow.BrandName = dataReader.GetStringNullable("oem_brand_name");
                deviceRow.MacAddress = dataReader.GetStringNullable("mac_address");
                deviceRow.ModelName = dataReader.GetStringNullable("model_name");
                deviceRow.SysLocation = dataReader.GetStringNullable("sys_location");
                deviceRow.Description = dataReader.GetStringNullable("sys_description");
                deviceRow.Tag = GetTagValue(dataReader.GetStringNullable("tag"));
                deviceRow.DiscoveredOn = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on"));
                deviceRow.PaperJamCount = dataReader.GetInt32(dataReader.GetOrdinal("paper_jam_cnt"));
                deviceRow.CoverOpenCount = dataReader.GetInt32(dataReader.GetOrdinal("cover_open_cnt"));
                deviceRow.TonerLowCount = dataReader.GetInt32(dataReader.GetOrdinal("toner_low_cnt"));
                deviceRow.TonerEmptyCount = dataReader.GetInt32(dataReader.GetOrdinal("toner_empty_cnt"));
                deviceRow.LowPaperCount = dataReader.GetInt32(dataReader.GetOrdinal("low_paper_cnt"));
                deviceRow.NoPaperCount = dataReader.GetInt32(dataReader.GetOrdinal("no_paper_cnt"));
                deviceRow.WasteTonerAlmostFullCount = dataReader.GetInt32(dataReader.GetOrdinal("waste_toner_almost_full_cnt"));
                deviceRow.WasteTonerFullCount = dataReader.GetInt32(dataReader.GetOrdinal("waste_toner_full_cnt"));
                deviceRow.CallForServiceCount = dataReader.GetInt32(dataReader.GetOrdinal("call_for_service_cnt"));
                deviceRow.MkChangeCount = dataReader.GetInt32(dataReader.GetOrdinal("mk_change_cnt"));
                deviceRow.EquipmentID = dataReader.GetStringNullable("equipment_id");
                if (isMySql)
                {
                    deviceRow.Rank = ++maxRank;
                }
                else
                {
                    deviceRow.Rank = dataReader.GetInt64(dataReader.GetOrdinal("rank"));
                }
                result.Add(deviceRow);
            }

            return result;
        }

        /// <summary>
        /// Each row carries a single toner_color, so the number of entries follows the query's
        /// rows, not the number of devices. A device with several toners can appear several times.
        /// </summary>
        internal static IEnumerable<TonersReport> GetTonersReport(IDataReader dataReader)
        {
            List<TonersReport> result = new List<TonersReport>();

            while (dataReader.Read())
            {
                TonersReport deviceRow = new TonersReport();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                deviceRow.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = dataReader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"))
                };
                deviceRow.SerialNumber = dataReader.GetStringNullable("serial_number");
                deviceRow.AssetNumber = dataReader.GetStringNullable("asset_number");
                deviceRow.ModelName = dataReader.GetStringNullable("model_name");
                deviceRow.SysLocation = dataReader.GetStringNullable("sys_location");
                deviceRow.Tag = GetTagValue(dataReader.GetStringNullable("tag"));
                int? tonerLevel = ConvertTonerLevelForReport(dataReader.GetIntNullable("toner_level"));
                // After conversion, a present level becomes a percent string, so a raw 40 gives
                // "40%" and a raw -2 gives "5%". A raw -1 or -3, or no value, leaves Level null.
                deviceRow.Level = tonerLevel.HasValue ? $"{tonerLevel}%" : null;
                // The color enum is turned into a localized column label for the current culture
                // instead of being stored as an enum.
                deviceRow.Toner = LocalizeTonerColorString(dataReader.GetEnum<TonerColor>("toner_color"));
                deviceRow.DateOfEmpty = dataReader.GetDateTimeNullable("date_of_empty");
                deviceRow.DateOfLow = dataReader.GetDateTimeNullable("date_of_low");
                deviceRow.TonerAddedTime = dataReader.GetDateTimeNullable("added_time");
                result.Add(deviceRow);
            }

            return result;
        }

        /// <summary>
        /// Does not call Read. It reads Recipient from whatever row the reader is on, so the caller
        /// must advance the reader first, and must loop when several recipients are expected.
        /// </summary>
        internal static string GetEmailRecipients(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("Recipient"));
        }

        internal static IEnumerable<Report> GetReports(IDataReader reader)
        {
            // Leaves row iteration to DbEntityConverter and passes ReadReport as the mapper for
            // each row.
            return DbEntityConverter.ModelsFrom(reader, ReadReport);
        }

        internal static Report GetReport(IDataReader reader)
        {
            // Single-row counterpart of GetReports. How an empty reader is handled is decided
            // inside DbEntityConverter.ModelFrom, not here.
            return DbEntityConverter.ModelFrom(reader, ReadReport);
        }

        internal static ReportDetails GetReportDetails(IDataReader reader)
        {
            // Same delegation as GetReport, with ReadReportDetails as the row mapper.
            return DbEntityConverter.ModelFrom(reader, ReadReportDetails);
        }

        /// <summary>
        /// Maps only the current row and never calls Read, which is why it can be handed both to
        /// ModelsFrom and to ModelFrom. Required columns use the typed getters; file_size and
        /// unique_file_id go through the nullable helpers.
        /// </summary>
        internal static Report ReadReport(IDataReader reader)
        {
            var report = new Report();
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
            // Source type and count are grouped into one ReportSourceData. source_count is read as
            // a 64-bit value here.
            report.SourceData = new ReportSourceData()
            {
                SourceType = reader.GetEnum<ReportSourceType>("source_type"),
                SourceCount = reader.GetInt64(reader.GetOrdinal("source_count"))
            };

            return report;
        }

        internal static ReportDetails ReadReportDetails(IDataReader reader)
        {
            var reportDetail = new ReportDetails();
            // template_type is checked with IsDBNull first and then read as Int32, giving null or
            // the number cast to ReportTemplateType. A C# enum cast accepts any integer, so a
            // number with no matching member still becomes an enum value.
            var templateType = (reader.IsDBNull(reader.GetOrdinal("template_type")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("template_type")))
                is int number ? (ReportTemplateType?)number
                    : null;

            reportDetail.Id = reader.GetInt32(reader.GetOrdinal("report_id"));
            reportDetail.Name = reader.GetString(reader.GetOrdinal("report_name"));
            reportDetail.TemplateId = reader.GetInt32(reader.GetOrdinal("report_template_id"));
            reportDetail.TemplateName = reader.GetString(reader.GetOrdinal("report_template_name"));
            reportDetail.PriorityFlag = reader.GetEnum<ReportPriorityFlag>("priority_flag");
            reportDetail.FileSize = reader.GetLongNullable("file_size");
            reportDetail.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
            reportDetail.GeneratedDateTime = reader.GetDateTime(reader.GetOrdinal("generated_time"));
            reportDetail.CreatorUserId = reader.GetInt32(reader.GetOrdinal("creator_user_id"));
            reportDetail.UniqueFileIdentifier = reader.GetStringNullable("unique_file_id");
            reportDetail.Result = reader.GetEnum<GenerationStatus>("result");
            // The display name is the enum's own ToString for every type except
            // MarketingCustomReport, where the query's name column supplies it. A null template
            // type also compares unequal here and takes this first branch.
            if (templateType != ReportTemplateType.MarketingCustomReport)
            {
                reportDetail.templateTemplateName = templateType.ToString();
            }
            else
            {
                // Read with plain GetString, so for this template type the query must return a
                // name.
                reportDetail.templateTemplateName = reader.GetString(reader.GetOrdinal("name"));
            }
            reportDetail.SourceData = new ReportSourceData()
            {
                SourceType = reader.GetEnum<ReportSourceType>("source_type"),
                SourceCount = reader.GetInt64(reader.GetOrdinal("source_count"))
            };
            // json_details must deserialize into a ReportDetailInformation instance, because the
            // next line and the range line below assign into the parsed object.
            reportDetail.Details = JsonHelpers.CreateFromJsonString<ReportDetailInformation>(reader.GetString(reader.GetOrdinal("json_details")));
            // Set after parsing from its own column, so it replaces whatever NextReportDate the
            // JSON carried.
            reportDetail.Details.NextReportDate = reader.GetDateTimeNullable("next_report_date");
            // Reuses the nullable read above, so a null template_type leaves TemplateType at its
            // default value.
            if (templateType != null)
            {
                reportDetail.TemplateType = templateType.Value;
            }
            // Read from the same range columns that GetReportTemplate uses, and likewise assigned
            // after parsing, so it replaces any RangeParameters in the JSON.
            reportDetail.Details.RangeParameters = GetRangeParameters(reader);

            return reportDetail;
        }

        /// <summary>
        /// Maps template_id to its is_enabled flag. A repeated template_id makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        internal static Dictionary<int, bool> ReportsEnabledConverters(IDataReader reader)
        {
            Dictionary<int, bool> templatesEnable = new Dictionary<int, bool>();
            while (reader.Read())
            {
                int templateId = reader.GetInt32(reader.GetOrdinal("template_id"));
                bool isEnable = reader.GetBoolean(reader.GetOrdinal("is_enabled"));
                templatesEnable.Add(templateId, isEnable);
            }

            return templatesEnable;
        }

        /// <summary>
        /// Maps each template_id to its report name and template name. Both are required strings,
        /// and a duplicate id throws on Add.
        /// </summary>
        internal static IDictionary<int, TemplateNames> GetReportTemplateNames(IDataReader reader)
        {
            Dictionary<int, TemplateNames> reportTemplatesNames = new Dictionary<int, TemplateNames>();
            while (reader.Read())
            {
                int templateId = reader.GetInt32(reader.GetOrdinal("template_id"));
                var reportName = reader.GetString(reader.GetOrdinal("report_name"));
                var templateName = reader.GetString(reader.GetOrdinal("template_name"));

                reportTemplatesNames.Add(templateId, new TemplateNames { ReportName = reportName, TemplateName = templateName });
            }

            return reportTemplatesNames;
        }

        /// <summary>
        /// Keyed by device_id, so each device must appear once or Add throws. serial_number is read
        /// here with plain GetString, while the other device readers use the nullable helper for
        /// it.
        /// </summary>
        internal static IDictionary<string, ReportDeviceInfo> GetReportDeviceInfo(IDataReader reader)
        {
            Dictionary<string, ReportDeviceInfo> reportDeviceInfo = new Dictionary<string, ReportDeviceInfo>();
            while (reader.Read())
            {
                ReportDeviceInfo info = new ReportDeviceInfo();
                info.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                info.ModelName = reader.GetStringNullable("model_name");
                info.IpAddress = new DeviceAgentInformation
                {
                    IpAddress = reader.GetStringNullable("ip_address"),
                    IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent"))
                };
                info.HostName = reader.GetStringNullable("host_name");
                info.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
                info.Location = reader.GetStringNullable("sys_location");
                // The JSON tag list is flattened into a comma-separated string, as in the report
                // readers above.
                info.DeviceTags = GetTagValue(reader.GetStringNullable("tag"));

                reportDeviceInfo.Add(info.DeviceId, info);
            }

            return reportDeviceInfo;
        }

        /// <summary>
        /// Returns template ids in reader order, keeping duplicates, with an empty list when there
        /// are no rows.
        /// </summary>
        internal static List<int> ConvertReportTemplateIds(IDataReader dataReader)
        {
            List<int> reportShedulaId = new List<int>();

            while (dataReader.Read())
            {
                int templateId = dataReader.GetInt32(dataReader.GetOrdinal("template_id"));
                reportShedulaId.Add(templateId);
            }

            return reportShedulaId;
        }

        /// <summary>
        /// Generate sql report Range parameters object
        /// </summary>
        /// <param name="dataReader"> Data receiver other reader</param>
        private static ReportRangeParameters GetRangeParameters(IDataReader dataReader)
        {
            // Starts from a default object and sets only the parts the row supplies. Absent dates
            // leave the defaults untouched.
            var rangeParameters = new ReportRangeParameters();

            DateTime? endDateTime = dataReader.GetDateTimeNullable("end_date_time");
            if (endDateTime != null)
            {
                // SpecifyKind relabels the value as UTC without moving the clock. A stored 08:00
                // stays 08:00 but is now marked Utc, so a later ToLocalTime converts it from UTC.
                rangeParameters.EndDateTime = DateTime.SpecifyKind((DateTime)endDateTime, DateTimeKind.Utc);
            }

            DateTime? startDateTime = dataReader.GetDateTimeNullable("start_date_time");
            if (startDateTime != null)
            {
                rangeParameters.StartDateTime = DateTime.SpecifyKind((DateTime)startDateTime, DateTimeKind.Utc);
            }

            // Copied through the nullable helper as it stands, with no relabeling or conversion.
            rangeParameters.StartDaysBefore = dataReader.GetIntNullable("start_days_before");

            SelectedDayOfWeek? selectedWeekDays = dataReader.GetEnumNullable<SelectedDayOfWeek>("selected_days");
            int? dayStartTime = dataReader.GetIntNullable("day_start_time");
            int? dayEndTime = dataReader.GetIntNullable("day_end_time");

            // DaysParameters is built only when at least one of selected days, day start and day
            // end is present, and the others are then carried as null. When all three are absent
            // the property keeps its default.
            if (selectedWeekDays != null || dayStartTime != null || dayEndTime != null)
            {
                rangeParameters.DaysParameters = new DaysRangeParameters
                {
                    SelectedDays = selectedWeekDays,
                    DayStartTime = dayStartTime,
                    DayEndTime = dayEndTime
                };
            }

            return rangeParameters;
        }

        /// <summary>
        /// Generate toner level value for Report
        /// </summary>
        /// <param name="value">Db value</param>
        private static int? ConvertTonerLevelForReport(int? value)
        {
            // Ordinary levels pass through unchanged, and three raw values are remapped. Traced:
            // -2 returns 5, -1 and -3 return null, null returns null, and 75 returns 75.
            switch (value)
            {
                case null:
                case -1:
                case -3:
                    return null;
                case -2:
                    return 5;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Localize toner color value for Report
        /// </summary>
        /// <param name="color">Db value</param>
        private static string LocalizeTonerColorString(TonerColor color)
        {
            // Fetches the dictionary for the current culture name on every call, so the label
            // follows the culture in effect when the report is built.
            var dictionary = localizer.Get(CultureInfo.CurrentCulture.Name);
            // The key is the upper-cased enum name behind a fixed prefix: a member named Cyan
            // would give RPT_COLUMN_CYAN. ToUpper uses the current culture.
            return dictionary.Localize($"RPT_COLUMN_{color.ToString().ToUpper()}");
        }

        /// <summary>
        /// Get string values tags from json.
        /// </summary>
        /// <param name="jsonTags">Json string value tags.</param>
        private static string GetTagValue(string jsonTags)
        {
            // An absent tag column returns null without calling the JSON parser.
            if (jsonTags == null) return null;

            // The text must be a JSON array of strings to deserialize into this list.
            var tags = JsonHelpers.CreateFromJsonString<List<string>>(jsonTags);

            // A null parse result and an empty array both return null, so callers see the same
            // null for no tag column and for an empty tag list.
            if (tags == null || !tags.Any()) return null;

            // Joins with a comma and a space: a tag array holding "a" and "b" becomes "a, b".
            return string.Join(", ", tags);
        }

        /// <summary>
        /// Collects unique_file_id from every row with plain GetString, keeping reader order and
        /// duplicates, so every row is expected to carry an id.
        /// </summary>
        internal static IEnumerable<string> ConvertReportFileUniqueIds(IDataReader dataReader)
        {
            List<string> fileUniqueIds = new List<string>();

            while (dataReader.Read())
            {
                string isEnabled = dataReader.GetString(dataReader.GetOrdinal("unique_file_id"));
                fileUniqueIds.Add(isEnabled);
            }

            return fileUniqueIds;
        }
    }
}
