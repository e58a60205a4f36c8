/*
 * Holds the SQL text used to store and read report templates, their device, view, account and
 * account-view child lists, e-mail recipients, generated report records with their stored files,
 * and custom report templates, plus the device and account queries that feed report content.
 * Nothing here runs SQL: callers bind the @-named parameters and, for the device and account
 * queries, place join fragments from this class into the {0} and {1} slots. Several statements
 * come in pairs for two SQL dialects: OUTPUT INSERTED, ISNULL and GETUTCDATE forms beside
 * RETURNING, COALESCE, EXECUTE BLOCK and CURRENT_TIMESTAMP forms. Many device queries pick a
 * device's newest counter, toner or prediction row by highest id.
 */
namespace AccountQueries
{
    internal class ReportSqlQueries
    {
        internal const string TemplateSettingsByIdQuery = @"SELECT
                ""template_id""
               ,""template_name""
               ,""report_name""
               ,""template_type""
               ,""custom_template_id""
               ,""file_format""
               ,""source_type""
               ,""report_frequency""
               ,""schedule_settings""
               ,""range_type""
               ,""end_date_time""
               ,""start_date_time""
               ,""start_days_before""
               ,""selected_days""
               ,""day_start_time""
               ,""day_end_time""
               ,""is_auto_reset""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Returns the list-view facts for one template: format, source, frequency, status, last
        /// and next report dates, the audit columns create_by, update_by and last_update, and
        /// range_type, without the date-range detail columns. latest_status and last_report_date
        /// are written by UpdateTemplateStatusQuery; next_report_date is written by the inserts,
        /// UpdateTemplateQuery and UpdateTemplateTaskQuery.
        /// </summary>
        internal const string TemplateSummaryByIdQuery = @"SELECT
                ""template_id""
               ,""report_name""
               ,""file_format""
               ,""latest_status""
               ,""source_type""
               ,""report_frequency""
               ,""schedule_settings""
               ,""last_report_date""
               ,""next_report_date""
               ,""last_update""
               ,""create_by""
               ,""update_by""
               ,""range_type""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Lists the device ids linked to a template through ReportTemplateDevices. An empty result
        /// means only that there are no device rows, not that the template is missing, since
        /// ReportTemplates is not consulted.
        /// </summary>
        internal const string TemplateDeviceIdsQuery = @"SELECT ""device_id""
              FROM ""ReportTemplateDevices""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Same shape as TemplateDeviceIdsQuery, for ReportTemplateViews. It returns one row per
        /// stored link, so a view id inserted twice by InsertTemplateViewQuery comes back twice
        /// unless the table itself refuses duplicates.
        /// </summary>
        internal const string TemplateViewIdsQuery = @"SELECT ""view_id""
              FROM ""ReportTemplateViews""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Account-view counterpart of TemplateViewIdsQuery, reading ReportTemplateAccountViews,
        /// the table filled by InsertTemplateAccountViewQuery.
        /// </summary>
        internal const string TemplateAccountViewIdsQuery = @"SELECT ""view_id""
              FROM ""ReportTemplateAccountViews""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Returns account and device id pairs because an account link in ReportTemplateAccounts is
        /// stored per device. The same account_id can therefore appear once for each device it was
        /// inserted with, which is why the template paging query in this class counts accounts with
        /// COUNT(DISTINCT account_id).
        /// </summary>
        internal const string TemplateAccountsQuery = @"SELECT ""account_id"", ""device_id""
                FROM ""ReportTemplateAccounts""
                WHERE ""template_id"" = @templateId";
        /// <summary>
        /// Reads only the task_id of one template. task_id can be null, as
        /// SelectTaskIdsForTemplatesQuery filters IS NOT NULL, so a caller can get a null value
        /// here as well as no row at all.
        /// </summary>
        internal static string TemplateTaskIdQuery = @"SELECT ""task_id""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Combines a template's identity, format, source and frequency columns with its scheduling
        /// state (is_enabled, latest_status, task_id, next_report_date) and is_auto_reset. Unlike
        /// TemplateSettingsByIdQuery, it leaves out the date-range columns.
        /// </summary>
        internal static string TemplateStatusByIdQuery = @"SELECT
                 ""template_id""
                ,""template_name""
                ,""report_name""
                ,""template_type""
                ,""custom_template_id""
                ,""file_format""
                ,""is_enabled""
                ,""latest_status""
                ,""source_type""
                ,""report_frequency""
                ,""schedule_settings""
                ,""task_id""
                ,""next_report_date""
                ,""is_auto_reset""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";
        internal static string DeleteTemplateByIdsQuery = @"DELETE
              FROM ""ReportTemplates""
              WHERE ""template_id"" in (@templateIds)";

        internal static string InsertTemplateWithOutputQuery = @"INSERT INTO ""ReportTemplates"" 
                (""template_name""
                ,""report_name""
                ,""template_type""
                ,""custom_template_id""
                ,""file_format""
                ,""source_type""
                ,""report_frequency""
                ,""schedule_settings""
                ,""task_id""
                ,""next_report_date""
                ,""is_enabled""
                ,""latest_status""
                ,""create_by""
                ,""range_type""
                ,""end_date_time""
                ,""start_date_time""
                ,""start_days_before""
                ,""selected_days""
                ,""day_start_time""
                ,""day_end_time""
                ,""is_auto_reset"")
              OUTPUT INSERTED.""template_id""
              VALUES 
                (@templateName
                ,@reportName
                ,@templateType
                ,@customTemplateId
                ,@fileFormat
                ,@sourceType
                ,@reportFrequency
                ,@scheduleSetings
                ,@taskId
                ,@nextReportDate
                ,@isEnabled
                ,@latestStatus
                ,@createBy
                ,@rangeType
                ,@endDateTime
                ,@startDateTime
                ,@startDaysBefore
                ,@selectedDays
                ,@dayStartTime
                ,@dayEndTime
                ,@isAutoReset)";

        internal static string InsertTemplateReturningQuery = @"INSERT INTO ""ReportTemplates""
                (""template_name""
                ,""report_name""
                ,""template_type""
                ,""custom_template_id""
                ,""file_format""
                ,""source_type""
                ,""report_frequency""
                ,""schedule_settings""
                ,""task_id""
                ,""next_report_date""
                ,""is_enabled""
                ,""latest_status""
                ,""create_by""
                ,""range_type""
                ,""end_date_time""
                ,""start_date_time""
                ,""start_days_before""
                ,""selected_days""
                ,""day_start_time""
                ,""day_end_time""
                ,""is_auto_reset"")            
              VALUES 
                (@templateName
                ,@reportName
                ,@templateType
                ,@customTemplateId
                ,@fileFormat
                ,@sourceType
                ,@reportFrequency
                ,@scheduleSetings
                ,@taskId
                ,@nextReportDate
                ,@isEnabled
                ,@latestStatus
                ,@createBy
                ,@rangeType
                ,@endDateTime
                ,@startDateTime
                ,@startDaysBefore
                ,@selectedDays
                ,@dayStartTime
                ,@dayEndTime
                ,@isAutoReset)
              returning ""template_id""";

        /// <summary>
        /// Overwrites every settings column of one template and sets update_by and last_update from
        /// bound parameters; neither value is generated in SQL. is_enabled, latest_status,
        /// last_report_date and create_by are not in the SET list, so an edit keeps them. In this
        /// class those columns change through UpdateTemplateEnabledQuery and
        /// UpdateTemplateStatusQuery.
        /// </summary>
        internal static string UpdateTemplateQuery = @"UPDATE ""ReportTemplates""
              SET
                 ""template_name"" = @templateName
                ,""report_name"" = @reportName
                ,""template_type"" = @templateType
                ,""custom_template_id"" = @customTemplateId
                ,""file_format"" = @fileFormat
                ,""source_type"" = @sourceType
                ,""report_frequency"" = @reportFrequency
                ,""schedule_settings"" = @scheduleSetings
                ,""task_id"" = @taskId
                ,""next_report_date"" = @nextReportDate
                ,""update_by"" = @updateBy
                ,""range_type"" = @rangeType
                ,""end_date_time"" = @endDateTime
                ,""start_date_time"" = @startDateTime
                ,""start_days_before"" = @startDaysBefore
                ,""last_update"" = @lastUpdate
                ,""selected_days"" = @selectedDays
                ,""day_start_time"" = @dayStartTime
                ,""day_end_time"" = @dayEndTime
                ,""is_auto_reset"" = @isAutoReset
              WHERE ""template_id"" = @templateId";
        internal static string DeleteTemplateChildrenQuery = @"DELETE
              FROM ""ReportTemplateDevices""
              WHERE ""template_id"" = @templateId;

              DELETE
              FROM ""ReportTemplateViews""
              WHERE ""template_id"" = @templateId;

              DELETE
              FROM ""ReportTemplateAccounts""
              WHERE ""template_id"" = @templateId

              DELETE
              FROM ""ReportTemplateAccountViews""
              WHERE ""template_id"" = @templateId";

        internal static string DeleteTemplateChildrenBlockQuery = @"EXECUTE BLOCK (templateId integer = @templateId) AS            
              BEGIN
                DELETE
                FROM ""ReportTemplateDevices""
                WHERE ""template_id"" = :templateId;

                DELETE
                FROM ""ReportTemplateViews""
                WHERE ""template_id"" = :templateId;

                DELETE
                FROM ""ReportTemplateAccounts""
                WHERE ""template_id"" = :templateId;

                DELETE
                FROM ""ReportTemplateAccountViews""
                WHERE ""template_id"" = :templateId;
              END";
        /// <summary>
        /// Collects the non-null task ids of a set of templates. Templates without a task
        /// contribute nothing, so the result can be shorter than the id list and does not say which
        /// template owned which task. SelectTemplateTaskIdPairsQuery keeps that link and the null
        /// entries.
        /// </summary>
        internal static string SelectTaskIdsForTemplatesQuery = @"SELECT ""task_id""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds) AND ""task_id"" IS NOT NULL";

        /// <summary>
        /// Returns each listed template with its task_id, nulls included, so tasks can be matched
        /// back to templates. Ids with no template row are simply absent from the result.
        /// </summary>
        internal static string SelectTemplateTaskIdPairsQuery = @"SELECT ""template_id"", ""task_id""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds)";

        internal static string UpdateTemplateEnabledQuery = @"UPDATE ""ReportTemplates""
              SET ""is_enabled"" = @isEnable
              WHERE ""template_id"" IN (@templateIds)";

        internal static string UpdateTemplateStatusQuery = @"UPDATE ""ReportTemplates""
              SET
                ""latest_status"" = @latestStatus,
                ""last_report_date"" = @last_report_date
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Writes a template's task_id and next_report_date in the same statement, so through this
        /// path the task reference and the next date are always stored together.
        /// </summary>
        internal static string UpdateTemplateTaskQuery = @"UPDATE ""ReportTemplates""
              SET
                 ""task_id"" = @taskId
                ,""next_report_date"" = @nextReportDate
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Device report ordered by print volume. ROW_NUMBER numbers rows by cnt.total_printed,
        /// highest first, and the outer ORDER BY sorts by that rank. With totals A 500, B 900 and C
        /// 200, B gets rank 1, A rank 2 and C rank 3; equal totals get distinct ranks in an
        /// unspecified order. {0} must supply a join aliased cnt, such as CounterJoinLatestQuery or
        /// CounterLatestJoinQuery, because cnt.* and cnt.total_printed are referenced. Several
        /// DeviceTag rows for one device give that device several rows and several ranks.
        /// </summary>
        internal static string DeviceReportRankedQuery = @"SELECT
                 ""cnt"".*
                ,""d"".""device_id"" as ""deviceId""
                ,""dni"".""ip_address""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""d"".""discovered_on""
		        ,""d"".""is_local_device_agent""
                ,""d"".""equipment_id""
                ,""dtag"".""tag""
                ,ROW_NUMBER() OVER(ORDER BY ""cnt"".""total_printed"" DESC) as ""rank""
	          FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
	          LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              LEFT JOIN {0}
              WHERE ""d"".""device_id"" IN (@deviceIds)
              ORDER BY ""rank""";
        /// <summary>
        /// Same columns as DeviceReportRankedQuery, but rank is the constant 1 so both queries
        /// return the same shape. Rows are ordered by the interface's sortable_ip descending, then
        /// by the counter's added_time. Only the interface whose ip_address equals the device's
        /// current ip_address is joined, so a device with no matching interface still appears with
        /// null network columns. DeviceBaseInfo is an inner join, so a device without that row is
        /// dropped.
        /// </summary>
        internal static string DeviceReportQuery = @"SELECT
                 ""cnt"".*
                ,""d"".""device_id"" as ""deviceId""
                ,""dni"".""ip_address""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""d"".""discovered_on""
		        ,""d"".""is_local_device_agent""
                ,""d"".""equipment_id""
                ,""dtag"".""tag""
                ,CAST(1 AS integer) AS ""rank""
	          FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
	          LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              LEFT JOIN {0}
              WHERE ""d"".""device_id"" IN (@deviceIds)
              ORDER BY ""dni"".""sortable_ip"" DESC, ""cnt"".""added_time""";
        /// <summary>
        /// Counter join fragment for a {0} slot. Inside the derived table, ROW_NUMBER restarts for
        /// each device_id and counts down from the highest id, and the ON clause keeps only nmb =
        /// 1, so each device is joined to its single newest DeviceCounter row. For a device with
        /// counter ids 10, 14 and 12, id 14 gets nmb 1 and is the one joined. A device with no
        /// counters keeps its row with null counter columns. The extra nmb column is carried into
        /// cnt.*.
        /// </summary>
        internal static string CounterJoinLatestQuery = @"(SELECT *, ROW_NUMBER() over (PARTITION BY ""device_id"" ORDER BY ""id"" DESC) AS ""nmb""
               FROM ""DeviceCounter""
              ) AS ""cnt"" ON ""d"".""device_id"" = ""cnt"".""device_id"" AND ""nmb"" = 1";
        /// <summary>
        /// Newest-counter join written without window functions. The inner query takes MAX(id) per
        /// device_id, and joining DeviceCounter back on that id yields one row per device. With ids
        /// 10, 14 and 12 for a device, only row 14 survives. Unlike CounterJoinLatestQuery, it adds
        /// no nmb column to cnt.*.
        /// </summary>
        internal static string CounterLatestJoinQuery = @"(SELECT ""cnt1"".*
               FROM ""DeviceCounter"" AS ""cnt1""
               RIGHT JOIN
               (SELECT MAX(""id"") AS ""id""
                FROM ""DeviceCounter""
                GROUP BY ""device_id""
               ) ""cnt2"" ON (""cnt1"".""id"" = ""cnt2"".""id"")
              ) AS ""cnt"" ON ""d"".""device_id"" = ""cnt"".""device_id""";

        /// <summary>
        /// Joins every DeviceCounter row of a device, not just the newest, unless the
        /// {{countersCondition}} token after the ON test is replaced with a narrowing condition.
        /// With several matching rows, the device appears once per counter row.
        /// </summary>
        internal static string CounterJoinConditionTemplate = @"""DeviceCounter"" AS ""cnt"" ON ""cnt"".""device_id"" = ""d"".""device_id"" {{countersCondition}}"; // put this string to query populatecounter if we have the dynamic device id

        /// <summary>
        /// Full device inventory row: identity, capability, memory, firmware, newest counters and
        /// toner levels. {0} and {1} must supply the joins aliased cnt and dt, for example a
        /// counter fragment and TonerLatestRankedJoin or TonerLatestJoinQuery, because columns from
        /// both are listed. The counter and toner added_time columns are renamed so the two
        /// timestamps do not collide. DISTINCT removes rows that are identical in every listed
        /// column; it does not merge rows that differ, such as two tags.
        /// </summary>
        internal static string DeviceFullReportQuery = @"SELECT DISTINCT
                 ""dni"".""sortable_ip""
                ,""d"".""device_id""
                ,""dni"".""ip_address""
                ,""dbi"".""serial_number""
                ,""d"".""oem_brand_name""
                ,""dbi"".""model_name""
                ,""d"".""print_speed""
                ,""d"".""equipment_id""
                ,""cpb"".""color_mono""
                ,""cpb"".""support_duplexer""
                ,""mmr"".""total_memory""
                ,""cpb"".""support_hdd_ssd""
                ,""cpb"".""support_staple""
                ,""cpb"".""support_punch""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""dni"".""mac_address""
                ,""dni"".""sys_location""
                ,""d"".""status""
                ,""dni"".""sys_description""
                ,""d"".""discovered_on""
		        ,""d"".""is_local_device_agent""
                ,""dtag"".""tag""
                ,""cnt"".""total_total""
                ,""cnt"".""total_black_white""
                ,""cnt"".""total_single_color""
                ,""cnt"".""total_full_color""
                ,""cnt"".""total_printed""
                ,""cnt"".""total_copier""
                ,""cnt"".""fax_black_and_white""
                ,""cnt"".""full_color_level1""
                ,""cnt"".""full_color_level2""
                ,""cnt"".""full_color_level3""
                ,""cnt"".""total_scanned""
                ,""cnt"".""copier_total_scaned""
                ,""cnt"".""fax_total_scaned""
                ,""cnt"".""other_total_scaned""
                ,""cnt"".""a3_total""
                ,""cnt"".""b4_total""
                ,""cnt"".""a4_total""
                ,""cnt"".""b5_total""
                ,""cnt"".""a5_total""
                ,""cnt"".""folio_total""
                ,""cnt"".""ledger_total""
                ,""cnt"".""legal_total""
                ,""cnt"".""letter_total""
                ,""cnt"".""statement_total""
                ,""cnt"".""banner1_total""
                ,""cnt"".""banner2_total""
                ,""cnt"".""other1_total""
                ,""cnt"".""other2_total""
                ,""cnt"".""duplex_one_side""
                ,""cnt"".""duplex_two_side""
                ,""cnt"".""oneinone_total""
                ,""cnt"".""twoinone_total""
                ,""cnt"".""fourinone_total""
                ,""cnt"".""added_time"" as ""counter_added_time""
                ,""fw"".""system_firmware""
                ,""fw"".""engine_firmware""
                ,""fw"".""fax_firmware_port1""
                ,""fw"".""fax_firmware_port2""
                ,""dni"".""nic_firmware""
                ,""fw"".""scanner_firmware""
                ,""fw"".""panel_firmware""
                ,""fw"".""hypas_emd_firmware""
                ,""fw"".""browser_firmware""
                ,""dt"".""toner_level_black""
                ,""dt"".""toner_level_cyan""
                ,""dt"".""toner_level_yellow""
                ,""dt"".""toner_level_magenta""
                ,""dt"".""toner_level_black2""
                ,""dt"".""toner_level_cyan2""
                ,""dt"".""toner_level_yellow2""
                ,""dt"".""toner_level_magenta2""
                ,""dt"".""added_time"" as ""toner_added_time""
		      FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceCapability"" AS ""cpb"" ON ""d"".""device_id"" = ""cpb"".""device_id""
              LEFT JOIN ""DeviceMemory"" AS ""mmr"" ON ""d"".""device_id"" = ""mmr"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""fw"" ON ""d"".""device_id"" = ""fw"".""device_id""
              LEFT JOIN {0}
              LEFT JOIN {1}
              LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds)
              ORDER BY ""dni"".""sortable_ip"" DESC";

        /// <summary>
        /// SQL Server toner fragment for a {0} or {1} slot. It picks each device's newest
        /// DeviceToners row with ROW_NUMBER (nmb1 = 1) and adds two averages over the four colour
        /// levels, counting a null level as 0 through ISNULL and dividing by 4. Levels 80, null, 40
        /// and 60 give (80 + 0 + 40 + 60) / 4 = 45, so a missing colour pulls the average down
        /// instead of being skipped. Naming the column nmb1 keeps the unqualified nmb = 1 in
        /// CounterJoinLatestQuery unambiguous when both fragments join the same query.
        /// </summary>
        internal static string TonerLatestRankedJoin = @"(SELECT
                  * 
                 ,((ISNULL(toner_level_black, 0 ) + ISNULL(toner_level_cyan, 0 ) + ISNULL(toner_level_yellow, 0 ) + ISNULL(toner_level_magenta, 0 ))/4) AS ""average_toner_level""
                 ,((ISNULL(""toner_level_black2"", 0) + ISNULL(""toner_level_cyan2"", 0) + ISNULL(""toner_level_yellow2"", 0) + ISNULL(""toner_level_magenta2"", 0)) / 4) AS ""average_toner2_level""
                 ,row_number() OVER (PARTITION BY ""device_id"" ORDER BY ""id"" DESC) AS ""nmb1""
               FROM ""DeviceToners""
              ) AS ""dt"" ON ""d"".""device_id"" = ""dt"".""device_id"" AND ""nmb1"" = 1";
        /// <summary>
        /// Portable form of TonerLatestRankedJoin. COALESCE replaces ISNULL, and the newest row per
        /// device comes from a MAX(id) per device_id subquery joined back on id. The averages are
        /// the same, so 80, null, 40 and 60 still average to 45. It has no nmb1 column, so nothing
        /// selecting from dt may rely on that name.
        /// </summary>
        internal static string TonerLatestJoinQuery = @"(SELECT
                  ""tnr1"".*
                 ,((COALESCE(""toner_level_black"", 0) + COALESCE(""toner_level_cyan"", 0) + COALESCE(""toner_level_yellow"", 0) + COALESCE(""toner_level_magenta"", 0)) / 4) AS ""average_toner_level""
                 ,((COALESCE(""toner_level_black2"", 0) + COALESCE(""toner_level_cyan2"", 0) + COALESCE(""toner_level_yellow2"", 0) + COALESCE(""toner_level_magenta2"", 0)) / 4) AS ""average_toner2_level""
               FROM ""DeviceToners"" AS ""tnr1""
               RIGHT JOIN
               (SELECT MAX(""id"") as ""id""
                FROM ""DeviceToners""
                GROUP BY ""device_id""
               ) ""tnr2"" ON (""tnr1"".""id"" = ""tnr2"".""id"")
              ) AS ""dt"" ON ""d"".""device_id"" = ""dt"".""device_id""";
        /// <summary>
        /// Joins all DeviceToners rows of a device. The {{tonersCondition}} token after the ON test
        /// is where a narrowing condition goes; without one, a device repeats once per toner row.
        /// </summary>
        internal static string TonerJoinConditionTemplate = @"""DeviceToners"" AS ""dt"" ON ""dt"".""device_id"" = ""d"".""device_id"" {{tonersCondition}}"; // put this string to query populatetoner if we have the dynamic device id

        /// <summary>
        /// Per-device summary of identity, capability, memory, firmware, alert counts and
        /// optional-function licences. The optional_functions derived table pivots
        /// OptionalFunctions into nine license_type columns, one for each type value 0 to 8. It
        /// does this by left-joining a filtered copy per type to every DeviceBaseInfo device_id, so
        /// a device with no row for a type gets null in that column. Every non-aggregated column is
        /// repeated in GROUP BY, so a new select column must be added there as well.
        /// </summary>
        internal static string DeviceAlertSummaryQuery = @"SELECT
                ""d"".""device_id""
                ,""dni"".""ip_address""
                ,""d"".""is_local_device_agent""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""dtag"".""tag""
                ,""d"".""discovered_on""
                ,""cpb"".""color_mono""
                ,""cpb"".""support_duplexer""
                ,""mmr"".""total_memory""
                ,""cpb"".""support_hdd_ssd""
                ,""cpb"".""support_staple""
                ,""cpb"".""support_punch""
                ,""d"".""status""
                ,""fw"".""system_firmware""
                ,""fw"".""engine_firmware""
                ,""fw"".""fax_firmware_port1""
                ,""fw"".""fax_firmware_port2""
                ,""dni"".""nic_firmware""
                ,""fw"".""scanner_firmware""
                ,""fw"".""panel_firmware""
                ,""fw"".""hypas_emd_firmware""
                ,""fw"".""browser_firmware""
                ,SUM(CASE WHEN ""da"".""code"" = 8 THEN 1 ELSE 0 END) AS ""paper_jam_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 3 THEN 1 ELSE 0 END) AS ""cover_open_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1104 THEN 1 ELSE 0 END) AS ""toner_low_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1101 THEN 1 ELSE 0 END) AS ""toner_empty_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 807 THEN 1 ELSE 0 END) AS ""low_paper_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 808 THEN 1 ELSE 0 END) AS ""no_paper_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1107 THEN 1 ELSE 0 END) AS ""waste_toner_almost_full_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1109 THEN 1 ELSE 0 END) AS ""waste_toner_full_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 30 THEN 1 ELSE 0 END) AS ""call_for_service_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1111 THEN 1 WHEN ""da"".""code"" = 1112 THEN 1 ELSE 0 END) AS ""mk_change_cnt""
                ,""d"".""print_speed""
                ,""d"".""equipment_id""
                ,""data_security_kit""
                ,""printed_doc_guard_kit""
                ,""net_fax_kit""
                ,""card_auth_kit""
                ,""ug33""
                ,""ug34""
                ,""data_security_kit_f""
                ,""scan_ext_kit""
                ,""data_security_kit_10""
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id"" {{errorCondition}}
              LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""cpb"" ON ""d"".""device_id"" = ""cpb"".""device_id""
              LEFT JOIN ""DeviceMemory"" AS ""mmr"" ON ""d"".""device_id"" = ""mmr"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""fw"" ON ""d"".""device_id"" = ""fw"".""device_id""
              LEFT JOIN
	              (SELECT 
		              ""dbi_device_id"",
		              ""dsk_license"" AS ""data_security_kit"",
		              ""dgk_license"" AS ""printed_doc_guard_kit"",
		              ""nfk_license"" AS ""net_fax_kit"",
		              ""cak_license"" AS ""card_auth_kit"",
		              ""ug33_license"" AS ""ug33"",
		              ""ug34_license"" AS ""ug34"",
		              ""dskf_license"" AS ""data_security_kit_f"",
		              ""sek_license"" AS ""scan_ext_kit"",
		              ""dsk10_license"" AS ""data_security_kit_10""
	              FROM
		              (SELECT
			              ""device_id"" AS ""dbi_device_id""
		              FROM ""DeviceBaseInfo"") AS ""dbi""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""dsk_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 0) AS ""dsk"" ON ""dsk"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""dgk_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 1) AS ""dgk"" ON ""dgk"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""nfk_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 2) AS ""nfk"" ON ""nfk"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""cak_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 3) AS ""cak"" ON ""cak"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""ug33_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 4) AS ""ug33"" ON ""ug33"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""ug34_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 5) AS ""ug34"" ON ""ug34"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""dskf_license""
		               FROM ""OptionalFunctions"" WHERE ""type"" = 6) AS ""dskf"" ON ""dskf"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""sek_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 7) AS ""sek"" ON ""sek"".""device_id"" = ""dbi_device_id""
	              LEFT JOIN
		              (SELECT 
			              ""device_id"",
			              ""license_type"" AS ""dsk10_license""
		              FROM ""OptionalFunctions"" WHERE ""type"" = 8) AS ""dsk10"" ON ""dsk10"".""device_id"" = ""dbi_device_id""
                  ) AS ""optional_functions"" ON ""d"".""device_id"" = ""dbi_device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds)
              GROUP BY
                 ""d"".""device_id""
                ,""dni"".""ip_address""
                ,""d"".""is_local_device_agent""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""dtag"".""tag""
                ,""d"".""discovered_on""
                ,""cpb"".""color_mono""
                ,""cpb"".""support_duplexer""
                ,""mmr"".""total_memory""
                ,""cpb"".""support_hdd_ssd""
                ,""cpb"".""support_staple""
                ,""cpb"".""support_punch""
                ,""d"".""status""
                ,""fw"".""system_firmware""
                ,""fw"".""engine_firmware""
                ,""fw"".""fax_firmware_port1""
                ,""fw"".""fax_firmware_port2""
                ,""dni"".""nic_firmware""
                ,""fw"".""scanner_firmware""
                ,""fw"".""panel_firmware""
                ,""fw"".""hypas_emd_firmware""
                ,""fw"".""browser_firmware""
                ,""d"".""print_speed""
                ,""d"".""equipment_id""
                ,""data_security_kit""
                ,""printed_doc_guard_kit""
                ,""net_fax_kit""
                ,""card_auth_kit""
                ,""ug33""
                ,""ug34""
                ,""data_security_kit_f""
                ,""scan_ext_kit""
                ,""data_security_kit_10""";

        /// <summary>
        /// Alert counts per device plus a rank by paper-jam count. Each SUM counts the joined
        /// DeviceAlerts rows carrying one code into its named column, and mk_change_cnt counts two
        /// codes. With alert rows coded 8, 8 and 3, a device gets paper_jam_cnt 2 and
        /// cover_open_cnt 1. A device with no matching alerts still yields one row with a null
        /// code, so every count is 0. ROW_NUMBER runs after grouping, so it can order by the same
        /// SUM; the highest jam count gets rank 1.
        /// </summary>
        internal static string DeviceAlertCountsQuery = @"SELECT
                 ""d"".""device_id""
                ,""dni"".""ip_address""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""d"".""discovered_on""
                ,""d"".""is_local_device_agent""
                ,""d"".""equipment_id""
                ,""dtag"".""tag""
                ,SUM(CASE WHEN ""da"".""code"" = 8 THEN 1 ELSE 0 END) AS ""paper_jam_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 3 THEN 1 ELSE 0 END) AS ""cover_open_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1104 THEN 1 ELSE 0 END) AS ""toner_low_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1101 THEN 1 ELSE 0 END) AS ""toner_empty_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 807 THEN 1 ELSE 0 END) AS ""low_paper_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 808 THEN 1 ELSE 0 END) AS ""no_paper_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1107 THEN 1 ELSE 0 END) AS ""waste_toner_almost_full_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1109 THEN 1 ELSE 0 END) AS ""waste_toner_full_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 30 THEN 1 ELSE 0 END) AS ""call_for_service_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1111 THEN 1 WHEN ""da"".""code"" = 1112 THEN 1 ELSE 0 END) AS ""mk_change_cnt""
                ,ROW_NUMBER() OVER(ORDER BY SUM(CASE WHEN ""da"".""code"" = 8 THEN 1 ELSE 0 END) DESC) AS ""rank""
              FROM ""Device"" AS ""d"" 
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id"" {{errorCondition}}
              LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds)
              GROUP BY
                 ""d"".""device_id""
                ,""dni"".""ip_address""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""d"".""discovered_on""
                ,""d"".""is_local_device_agent""
                ,""d"".""equipment_id""
                ,""dtag"".""tag""";

        /// <summary>
        /// Same counts as DeviceAlertCountsQuery, with the constant rank 1 in place of the window
        /// ranking. Rows are ordered by paper_jam_cnt ascending, so devices with the fewest jams
        /// come first. Like the other alert queries, it carries the {{errorCondition}} token inside
        /// the alert join's ON clause.
        /// </summary>
        internal static string DeviceAlertCountsSortedQuery = @"SELECT
                 ""d"".""device_id""
                ,""dni"".""ip_address""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""d"".""discovered_on""
                ,""d"".""is_local_device_agent""
                ,""d"".""equipment_id""
                ,""dtag"".""tag""
                ,SUM(CASE WHEN ""da"".""code"" = 8 THEN 1 ELSE 0 END) AS ""paper_jam_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 3 THEN 1 ELSE 0 END) AS ""cover_open_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1104 THEN 1 ELSE 0 END) AS ""toner_low_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1101 THEN 1 ELSE 0 END) AS ""toner_empty_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 807 THEN 1 ELSE 0 END) AS ""low_paper_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 808 THEN 1 ELSE 0 END) AS ""no_paper_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1107 THEN 1 ELSE 0 END) AS ""waste_toner_almost_full_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1109 THEN 1 ELSE 0 END) AS ""waste_toner_full_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 30 THEN 1 ELSE 0 END) AS ""call_for_service_cnt""
                ,SUM(CASE WHEN ""da"".""code"" = 1111 THEN 1 WHEN ""da"".""code"" = 1112 THEN 1 ELSE 0 END) AS ""mk_change_cnt""
                ,CAST(1 AS integer) AS ""rank""
              FROM ""Device"" AS ""d"" 
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id"" {{errorCondition}}
              LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds)
              GROUP BY
                 ""d"".""device_id""
                ,""dni"".""ip_address""
                ,""dbi"".""serial_number""
                ,""dni"".""host_name""
                ,""d"".""asset_number""
                ,""d"".""oem_brand_name""
                ,""dni"".""mac_address""
                ,""dbi"".""model_name""
                ,""dni"".""sys_location""
                ,""dni"".""sys_description""
                ,""d"".""discovered_on""
                ,""d"".""is_local_device_agent""
                ,""d"".""equipment_id""
                ,""dtag"".""tag""
              ORDER BY ""paper_jam_cnt""";

        /// <summary>
        /// Condition for the {{errorCondition}} token, using SQL Server's GETUTCDATE, so only
        /// alerts received in the 24 hours before the current UTC time are joined. It begins with
        /// AND so it extends the ON clause. Being in the ON clause rather than a WHERE keeps
        /// devices without recent alerts in the result with zero counts. The comparison treats
        /// receive_time as UTC.
        /// </summary>
        internal static string RecentAlertFilterSqlServer = @"AND ""da"".""receive_time"" >= DATEADD(day, -1, GETUTCDATE())";
        /// <summary>
        /// Counterpart of RecentAlertFilterSqlServer that measures the same one-day window from
        /// CURRENT_TIMESTAMP instead of GETUTCDATE. It too starts with AND to extend the alert
        /// join's ON clause.
        /// </summary>
        internal static string RecentAlertFilterAnsi = @"AND ""da"".""receive_time"" >= DATEADD(day, -1, CURRENT_TIMESTAMP)";

        // Toner Info Report Populate 
        internal static string TonerPredictionReportQuery = @"SELECT
                 ""d"".""device_id""
                ,""dbi"".""model_name""
                ,""dbi"".""serial_number""
                ,""d"".""asset_number""
                ,""dni"".""ip_address""
                ,""dni"".""sys_location""
                ,""dtag"".""tag""
                ,""tp"".""toner_color""
                ,""tp"".""toner_level""	
                ,""tp"".""date_of_empty""
                ,""tp"".""date_of_low""
                --,""tp"".""pages_to_empty""
                ,""tp"".""added_time""
                ,""d"".""is_local_device_agent""
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              LEFT JOIN {0}
              ORDER BY ""dni"".""sortable_ip"" DESC, ""tp"".""added_time""";
        /// <summary>
        /// Fragment for the {0} slot of the toner prediction report. It joins every
        /// TonerPredictionInfo row of a device, and the {{tonerCondition}} token after the ON test
        /// is where a narrowing condition goes. The report's select list reads the tp alias, so any
        /// replacement fragment must keep that alias.
        /// </summary>
        internal static string TonerPredictionJoinTemplate = @"""TonerPredictionInfo"" AS ""tp"" ON ""d"".""device_id"" = ""tp"".""device_id"" {{tonerCondition}}";
        /// <summary>
        /// Keeps only the newest prediction for each device and toner colour: the IN subquery takes
        /// MAX(id) for each device_id and toner_color pair. A device with black rows 3 and 9 and
        /// cyan rows 4 and 7 joins rows 9 and 7, giving one report row per colour.
        /// </summary>
        internal static string TonerPredictionLatestJoin = @"""TonerPredictionInfo"" AS ""tp"" ON ""d"".""device_id"" = ""tp"".""device_id"" AND ""tp"".""id"" IN 
              (SELECT MAX(""tp1"".""id"")
               FROM ""TonerPredictionInfo"" AS ""tp1""
               GROUP BY ""tp1"".""device_id"", ""tp1"".""toner_color"")";

        /// <summary>
        /// Same newest-per-colour choice as TonerPredictionLatestJoin, written as a derived table.
        /// MAX(id) per device and colour is joined back to TonerPredictionInfo, and the result,
        /// aliased tp, is joined to the device. With black ids 3 and 9 and cyan ids 4 and 7, rows 9
        /// and 7 reach the report.
        /// </summary>
        internal static string TonerPredictionLatestSubquery = @"(SELECT ""tp1"".*
              FROM ""TonerPredictionInfo"" AS ""tp1""
              RIGHT JOIN
              (SELECT MAX(""id"") AS ""id""
              FROM ""TonerPredictionInfo""
              GROUP BY ""device_id"", ""toner_color"")
              ""tp2"" ON (""tp1"".""id"" = ""tp2"".""id"")
              ) AS ""tp"" ON ""d"".""device_id"" = ""tp"".""device_id""";

        /// <summary>
        /// Per-device totals across account counters. Each column sums the acct values that are not
        /// -1 and returns NULL when none qualify: rows 100, -1 and 50 give 150, while rows that are
        /// all -1 give NULL instead of 0. {0} and {1} must supply joins aliased acct and cnt, such
        /// as AccountCountersJoinTemplate and a counter fragment, as both aliases are referenced.
        /// The WHERE filter on acct.device_id drops devices with no account rows. sortable_ip is
        /// not grouped, so the ORDER BY has to wrap it in MAX.
        /// </summary>
        internal static string DeviceAccountSummaryQuery = @"SELECT
                ""d"".""device_id"" as ""deviceId""
                ,""d"".""status""
                ,""dni"".""ip_address""
                ,""dni"".""host_name""
                ,""dbi"".""model_name""
                ,""cpb"".""color_mono""
                ,""cnt"".""total_printed""
                ,""cnt"".""total_scanned""
                ,""d"".""is_local_device_agent""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_total"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_total"" <> -1 THEN ""acct"".""print_total"" ELSE 0 END) END as ""print_total""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor"" <> -1 THEN ""acct"".""print_fullcolor"" ELSE 0 END) END as ""print_fullcolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor_level1"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor_level1"" <> -1 THEN ""acct"".""print_fullcolor_level1"" ELSE 0 END) END as ""print_fullcolor_level1""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor_level2"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor_level2"" <> -1 THEN ""acct"".""print_fullcolor_level2"" ELSE 0 END) END as ""print_fullcolor_level2""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor_level3"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor_level3"" <> -1 THEN ""acct"".""print_fullcolor_level3"" ELSE 0 END) END as ""print_fullcolor_level3""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_singlecolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_singlecolor"" <> -1 THEN ""acct"".""print_singlecolor"" ELSE 0 END) END as ""print_singlecolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_monocolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_monocolor"" <> -1 THEN ""acct"".""print_monocolor"" ELSE 0 END) END as ""print_monocolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_total"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_total"" <> -1 THEN ""acct"".""copy_total"" ELSE 0 END) END as ""copy_total""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor"" <> -1 THEN ""acct"".""copy_fullcolor"" ELSE 0 END) END as ""copy_fullcolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor_level1"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor_level1"" <> -1 THEN ""acct"".""copy_fullcolor_level1"" ELSE 0 END) END as ""copy_fullcolor_level1""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor_level2"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor_level2"" <> -1 THEN ""acct"".""copy_fullcolor_level2"" ELSE 0 END) END as ""copy_fullcolor_level2""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor_level3"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor_level3"" <> -1 THEN ""acct"".""copy_fullcolor_level3"" ELSE 0 END) END as ""copy_fullcolor_level3""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_singlecolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_singlecolor"" <> -1 THEN ""acct"".""copy_singlecolor"" ELSE 0 END) END as ""copy_singlecolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_monocolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_monocolor"" <> -1 THEN ""acct"".""copy_monocolor"" ELSE 0 END) END as ""copy_monocolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""fax_receive"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""fax_receive"" <> -1 THEN ""acct"".""fax_receive"" ELSE 0 END) END as ""fax_receive""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_total"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_total"" <> -1 THEN ""acct"".""scan_total"" ELSE 0 END) END as ""scan_total""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_copy"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_copy"" <> -1 THEN ""acct"".""scan_copy"" ELSE 0 END) END as ""scan_copy""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_fax"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_fax"" <> -1 THEN ""acct"".""scan_fax"" ELSE 0 END) END as ""scan_fax""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_other"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_other"" <> -1 THEN ""acct"".""scan_other"" ELSE 0 END) END as ""scan_other""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""fax_transmission_pages"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""fax_transmission_pages"" <> -1 THEN ""acct"".""fax_transmission_pages"" ELSE 0 END) END as ""fax_transmission_pages""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""fax_transmission_time"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""fax_transmission_time"" <> -1 THEN ""acct"".""fax_transmission_time"" ELSE 0 END) END as ""fax_transmission_time""
                FROM ""Device"" AS ""d""
                INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
                LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
                LEFT JOIN ""DeviceCapability"" AS ""cpb"" ON ""d"".""device_id"" = ""cpb"".""device_id""
                LEFT JOIN {0}
                LEFT JOIN {1}
                WHERE ""acct"".""device_id"" IN (@deviceIds)
                GROUP BY 
                ""d"".""device_id""
                ,""d"".""status""
                ,""dni"".""ip_address""
                ,""dni"".""host_name""
                ,""dbi"".""model_name""
                ,""cpb"".""color_mono""
                ,""cnt"".""total_printed""
                ,""cnt"".""total_scanned""
                ,""d"".""is_local_device_agent""
                ORDER BY MAX(""sortable_ip"")";

        /// <summary>
        /// Identical text to DeviceAccountSummaryQuery, so the -1 and NULL handling, the acct and
        /// cnt requirements for {0} and {1}, and the MAX(sortable_ip) ordering all apply here too.
        /// Editing one does not change the other.
        /// </summary>
        internal static string DeviceAccountTotalsQuery = @"SELECT
                ""d"".""device_id"" as ""deviceId""
                ,""d"".""status""
                ,""dni"".""ip_address""
                ,""dni"".""host_name""
                ,""dbi"".""model_name""
                ,""cpb"".""color_mono""
                ,""cnt"".""total_printed""
                ,""cnt"".""total_scanned""
                ,""d"".""is_local_device_agent""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_total"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_total"" <> -1 THEN ""acct"".""print_total"" ELSE 0 END) END as ""print_total""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor"" <> -1 THEN ""acct"".""print_fullcolor"" ELSE 0 END) END as ""print_fullcolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor_level1"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor_level1"" <> -1 THEN ""acct"".""print_fullcolor_level1"" ELSE 0 END) END as ""print_fullcolor_level1""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor_level2"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor_level2"" <> -1 THEN ""acct"".""print_fullcolor_level2"" ELSE 0 END) END as ""print_fullcolor_level2""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_fullcolor_level3"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_fullcolor_level3"" <> -1 THEN ""acct"".""print_fullcolor_level3"" ELSE 0 END) END as ""print_fullcolor_level3""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_singlecolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_singlecolor"" <> -1 THEN ""acct"".""print_singlecolor"" ELSE 0 END) END as ""print_singlecolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""print_monocolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""print_monocolor"" <> -1 THEN ""acct"".""print_monocolor"" ELSE 0 END) END as ""print_monocolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_total"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_total"" <> -1 THEN ""acct"".""copy_total"" ELSE 0 END) END as ""copy_total""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor"" <> -1 THEN ""acct"".""copy_fullcolor"" ELSE 0 END) END as ""copy_fullcolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor_level1"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor_level1"" <> -1 THEN ""acct"".""copy_fullcolor_level1"" ELSE 0 END) END as ""copy_fullcolor_level1""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor_level2"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor_level2"" <> -1 THEN ""acct"".""copy_fullcolor_level2"" ELSE 0 END) END as ""copy_fullcolor_level2""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_fullcolor_level3"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_fullcolor_level3"" <> -1 THEN ""acct"".""copy_fullcolor_level3"" ELSE 0 END) END as ""copy_fullcolor_level3""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_singlecolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_singlecolor"" <> -1 THEN ""acct"".""copy_singlecolor"" ELSE 0 END) END as ""copy_singlecolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""copy_monocolor"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""copy_monocolor"" <> -1 THEN ""acct"".""copy_monocolor"" ELSE 0 END) END as ""copy_monocolor""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""fax_receive"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""fax_receive"" <> -1 THEN ""acct"".""fax_receive"" ELSE 0 END) END as ""fax_receive""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_total"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_total"" <> -1 THEN ""acct"".""scan_total"" ELSE 0 END) END as ""scan_total""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_copy"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_copy"" <> -1 THEN ""acct"".""scan_copy"" ELSE 0 END) END as ""scan_copy""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_fax"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_fax"" <> -1 THEN ""acct"".""scan_fax"" ELSE 0 END) END as ""scan_fax""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""scan_other"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""scan_other"" <> -1 THEN ""acct"".""scan_other"" ELSE 0 END) END as ""scan_other""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""fax_transmission_pages"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""fax_transmission_pages"" <> -1 THEN ""acct"".""fax_transmission_pages"" ELSE 0 END) END as ""fax_transmission_pages""
                ,CASE WHEN SUM(CASE WHEN ""acct"".""fax_transmission_time"" <> -1 THEN 1 ELSE 0 END) = 0 THEN NULL
                    ELSE SUM(CASE WHEN ""acct"".""fax_transmission_time"" <> -1 THEN ""acct"".""fax_transmission_time"" ELSE 0 END) END as ""fax_transmission_time""
                FROM ""Device"" AS ""d""
                INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
                LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
                LEFT JOIN ""DeviceCapability"" AS ""cpb"" ON ""d"".""device_id"" = ""cpb"".""device_id""
                LEFT JOIN {0}
                LEFT JOIN {1}
                WHERE ""acct"".""device_id"" IN (@deviceIds)
                GROUP BY 
                ""d"".""device_id""
                ,""d"".""status""
                ,""dni"".""ip_address""
                ,""dni"".""host_name""
                ,""dbi"".""model_name""
                ,""cpb"".""color_mono""
                ,""cnt"".""total_printed""
                ,""cnt"".""total_scanned""
                ,""d"".""is_local_device_agent""
                ORDER BY MAX(""sortable_ip"")";

        /// <summary>
        /// Joins every AccountCounters row of a device under the acct alias, which the account
        /// summary queries read and filter on. Unlike the counter and toner templates, it carries
        /// no condition token, so all of a device's account rows are summed.
        /// </summary>
        internal static string AccountCountersJoinTemplate = @"""AccountCounters"" AS ""acct"" ON ""d"".""device_id"" = ""acct"".""device_id""";

        internal static string AccountCountersByAccountIdsQuery = @"SELECT 
                ""acct"".""device_id"",
                ""acct"".""account_id"",
                ""acct"".""account_status"",
                ""acct"".""account_name"",
                CASE WHEN ""acct"".""print_total"" <> -1 THEN ""acct"".""print_total"" ELSE NULL END AS ""print_total"",
                CASE WHEN ""acct"".""print_fullcolor"" <> -1 THEN ""acct"".""print_fullcolor"" ELSE NULL END AS ""print_fullcolor"",
                CASE WHEN ""acct"".""print_fullcolor_level1"" <> -1 THEN ""acct"".""print_fullcolor_level1"" ELSE NULL END AS ""print_fullcolor_level1"",
                CASE WHEN ""acct"".""print_fullcolor_level2"" <> -1 THEN ""acct"".""print_fullcolor_level2"" ELSE NULL END AS ""print_fullcolor_level2"",
                CASE WHEN ""acct"".""print_fullcolor_level3"" <> -1 THEN ""acct"".""print_fullcolor_level3"" ELSE NULL END AS ""print_fullcolor_level3"",
                CASE WHEN ""acct"".""print_singlecolor"" <> -1 THEN ""acct"".""print_singlecolor"" ELSE NULL END AS ""print_singlecolor"",
                CASE WHEN ""acct"".""print_monocolor"" <> -1 THEN ""acct"".""print_monocolor"" ELSE NULL END AS ""print_monocolor"",
                CASE WHEN ""acct"".""copy_total"" <> -1 THEN ""acct"".""copy_total"" ELSE NULL END AS ""copy_total"",
                CASE WHEN ""acct"".""copy_fullcolor"" <> -1 THEN ""acct"".""copy_fullcolor"" ELSE NULL END AS ""copy_fullcolor"",
                CASE WHEN ""acct"".""copy_fullcolor_level1"" <> -1 THEN ""acct"".""copy_fullcolor_level1"" ELSE NULL END AS ""copy_fullcolor_level1"",
                CASE WHEN ""acct"".""copy_fullcolor_level2"" <> -1 THEN ""acct"".""copy_fullcolor_level2"" ELSE NULL END AS ""copy_fullcolor_level2"",
                CASE WHEN ""acct"".""copy_fullcolor_level3"" <> -1 THEN ""acct"".""copy_fullcolor_level3"" ELSE NULL END AS ""copy_fullcolor_level3"",
                CASE WHEN ""acct"".""copy_singlecolor"" <> -1 THEN ""acct"".""copy_singlecolor"" ELSE NULL END AS ""copy_singlecolor"",
                CASE WHEN ""acct"".""copy_monocolor"" <> -1 THEN ""acct"".""copy_monocolor"" ELSE NULL END AS ""copy_monocolor"",
                CASE WHEN ""acct"".""fax_receive"" <> -1 THEN ""acct"".""fax_receive"" ELSE NULL END AS ""fax_receive"",
                CASE WHEN ""acct"".""scan_total"" <> -1 THEN ""acct"".""scan_total"" ELSE NULL END AS ""scan_total"",
                CASE WHEN ""acct"".""scan_copy"" <> -1 THEN ""acct"".""scan_copy"" ELSE NULL END AS ""scan_copy"",
                CASE WHEN ""acct"".""scan_fax"" <> -1 THEN ""acct"".""scan_fax"" ELSE NULL END AS ""scan_fax"",
                CASE WHEN ""acct"".""scan_other"" <> -1 THEN ""acct"".""scan_other"" ELSE NULL END AS ""scan_other"",
                CASE WHEN ""acct"".""fax_transmission_pages"" <> -1 THEN ""acct"".""fax_transmission_pages"" ELSE NULL END AS ""fax_transmission_pages"",
                CASE WHEN ""acct"".""fax_transmission_time"" <> -1 THEN ""acct"".""fax_transmission_time"" ELSE NULL END AS ""fax_transmission_time""
                FROM ""AccountCounters"" AS ""acct""
                LEFT JOIN {0}
                LEFT JOIN {1}
                WHERE ""acct"".""account_id"" IN (@accountIds)";
        /// <summary>
        /// Same SQL as AccountCountersByAccountIdsQuery, so the -1 to NULL mapping and the role of
        /// {0} and {1} are the same. A change to one has to be repeated in the other to keep them
        /// in step.
        /// </summary>
        internal static string AccountCountersByAccountIdsAltQuery = @"SELECT 
                ""acct"".""device_id"",
                ""acct"".""account_id"",
                ""acct"".""account_status"",
                ""acct"".""account_name"",
                CASE WHEN ""acct"".""print_total"" <> -1 THEN ""acct"".""print_total"" ELSE NULL END AS ""print_total"",
                CASE WHEN ""acct"".""print_fullcolor"" <> -1 THEN ""acct"".""print_fullcolor"" ELSE NULL END AS ""print_fullcolor"",
                CASE WHEN ""acct"".""print_fullcolor_level1"" <> -1 THEN ""acct"".""print_fullcolor_level1"" ELSE NULL END AS ""print_fullcolor_level1"",
                CASE WHEN ""acct"".""print_fullcolor_level2"" <> -1 THEN ""acct"".""print_fullcolor_level2"" ELSE NULL END AS ""print_fullcolor_level2"",
                CASE WHEN ""acct"".""print_fullcolor_level3"" <> -1 THEN ""acct"".""print_fullcolor_level3"" ELSE NULL END AS ""print_fullcolor_level3"",
                CASE WHEN ""acct"".""print_singlecolor"" <> -1 THEN ""acct"".""print_singlecolor"" ELSE NULL END AS ""print_singlecolor"",
                CASE WHEN ""acct"".""print_monocolor"" <> -1 THEN ""acct"".""print_monocolor"" ELSE NULL END AS ""print_monocolor"",
                CASE WHEN ""acct"".""copy_total"" <> -1 THEN ""acct"".""copy_total"" ELSE NULL END AS ""copy_total"",
                CASE WHEN ""acct"".""copy_fullcolor"" <> -1 THEN ""acct"".""copy_fullcolor"" ELSE NULL END AS ""copy_fullcolor"",
                CASE WHEN ""acct"".""copy_fullcolor_level1"" <> -1 THEN ""acct"".""copy_fullcolor_level1"" ELSE NULL END AS ""copy_fullcolor_level1"",
                CASE WHEN ""acct"".""copy_fullcolor_level2"" <> -1 THEN ""acct"".""copy_fullcolor_level2"" ELSE NULL END AS ""copy_fullcolor_level2"",
                CASE WHEN ""acct"".""copy_fullcolor_level3"" <> -1 THEN ""acct"".""copy_fullcolor_level3"" ELSE NULL END AS ""copy_fullcolor_level3"",
                CASE WHEN ""acct"".""copy_singlecolor"" <> -1 THEN ""acct"".""copy_singlecolor"" ELSE NULL END AS ""copy_singlecolor"",
                CASE WHEN ""acct"".""copy_monocolor"" <> -1 THEN ""acct"".""copy_monocolor"" ELSE NULL END AS ""copy_monocolor"",
                CASE WHEN ""acct"".""fax_receive"" <> -1 THEN ""acct"".""fax_receive"" ELSE NULL END AS ""fax_receive"",
                CASE WHEN ""acct"".""scan_total"" <> -1 THEN ""acct"".""scan_total"" ELSE NULL END AS ""scan_total"",
                CASE WHEN ""acct"".""scan_copy"" <> -1 THEN ""acct"".""scan_copy"" ELSE NULL END AS ""scan_copy"",
                CASE WHEN ""acct"".""scan_fax"" <> -1 THEN ""acct"".""scan_fax"" ELSE NULL END AS ""scan_fax"",
                CASE WHEN ""acct"".""scan_other"" <> -1 THEN ""acct"".""scan_other"" ELSE NULL END AS ""scan_other"",
                CASE WHEN ""acct"".""fax_transmission_pages"" <> -1 THEN ""acct"".""fax_transmission_pages"" ELSE NULL END AS ""fax_transmission_pages"",
                CASE WHEN ""acct"".""fax_transmission_time"" <> -1 THEN ""acct"".""fax_transmission_time"" ELSE NULL END AS ""fax_transmission_time""
                FROM ""AccountCounters"" AS ""acct""
                LEFT JOIN {0}
                LEFT JOIN {1}
                WHERE ""acct"".""account_id"" IN (@accountIds)";
        /// <summary>
        /// Join fragment for the account-id queries that adds Device rows under the d alias,
        /// matched from the account side. A second fragment that refers to d, such as
        /// CounterJoinLatestQuery, can then follow it in {1}.
        /// </summary>
        internal static string AccountCountersDeviceJoin = @"""Device"" AS ""d"" ON ""acct"".""device_id"" = ""d"".""device_id""";



        /// <summary>
        /// Lists the alert codes each listed device received in the last 30 days by SQL Server's
        /// GETDATE. DATEDIFF counts day boundaries from receive_time to now, and BETWEEN 0 AND 30
        /// keeps alerts from today back 30 boundaries, excluding future-dated ones. An alert 10
        /// days old gives 10 and is kept; one 31 days old is not. The date test is in WHERE, so
        /// devices without such alerts return no row at all, despite the LEFT JOIN. The version
        /// below uses CURRENT_DATE instead.
        /// </summary>
        internal static string ExpiringAlertsSqlServerQuery = @"SELECT
                 ""d"".""device_id""
                ,""da"".""code""
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds) AND DATEDIFF(day, ""da"".""receive_time"", GETDATE()) BETWEEN 0 AND 30";

        // Alert Report 
        internal static string ExpiringAlertsAnsiQuery = @"SELECT
                 ""d"".""device_id""
                ,""da"".""code""
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds) AND DATEDIFF(day, ""da"".""receive_time"", CURRENT_DATE) BETWEEN 0 AND 30";


        internal static string InsertTemplateDeviceQuery = @"INSERT INTO ""ReportTemplateDevices""
                (""template_id""
                ,""device_id"")
              VALUES
                (@templateId
                ,@deviceId)";
        /// <summary>
        /// Inserts one view link per execution into ReportTemplateViews, which TemplateViewIdsQuery
        /// reads back.
        /// </summary>
        internal static string InsertTemplateViewQuery = @"INSERT INTO ""ReportTemplateViews""
                (""template_id""
                ,""view_id"")
              VALUES
                (@templateId
                ,@viewId)";
        internal static string InsertTemplateAccountViewQuery = @"INSERT INTO ""ReportTemplateAccountViews""
                (""template_id""
                ,""view_id"")
              VALUES
                (@templateId
                ,@viewId)";
        /// <summary>
        /// Inserts one account link together with the device it belongs to. The same account can be
        /// linked once per device, and TemplateAccountsQuery returns these links as pairs.
        /// </summary>
        internal static string InsertTemplateAccountQuery = @"INSERT INTO ""ReportTemplateAccounts""
                (""template_id""
                ,""device_id""
                ,""account_id"")
              VALUES
                (@templateId
                ,@deviceId
                ,@accountId)";

        /// <summary>
        /// Deletes all notification recipients of one template. Followed by
        /// InsertTemplateRecipientQuery for each address, it replaces the recipient list.
        /// DeleteTemplateChildrenQuery does not cover this table.
        /// </summary>
        internal static string DeleteTemplateRecipientsQuery = @"DELETE
              FROM ""ReportTmplNotificationEmail""
              WHERE ""template_id"" = @templateId";
        /// <summary>
        /// Returns id and is_enabled for each listed template that exists, so missing ids show up
        /// by comparing the result against the list sent.
        /// </summary>
        internal static string TemplateEnabledStatusQuery = @"SELECT
                 ""template_id""
                ,""is_enabled""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds)";
        internal static string SelectTemplateRecipientsQuery = @"SELECT ""recipient"" AS ""Recipient""
              FROM ""ReportTmplNotificationEmail""
              WHERE ""template_id"" = @id";
        internal static string InsertTemplateRecipientQuery = @"INSERT INTO ""ReportTmplNotificationEmail""
                (""template_id""
                ,""recipient"")
              VALUES
                (@id
                ,@recipient)";
        /// <summary>
        /// Lists every stored report without a filter or ordering and leaves out json_details,
        /// which SelectReportWithTemplateQuery reads.
        /// </summary>
        internal static string SelectAllReportsQuery = @"SELECT
                 ""report_id""
                ,""report_name""
                ,""report_template_id""
                ,""report_template_name""
                ,""priority_flag""
                ,""file_size""
                ,""file_format""
                ,""generated_time""
                ,""creator_user_id""
                ,""unique_file_id""
                ,""source_count""
                ,""source_type""
                ,""result""
              FROM ""Reports""";
        /// <summary>
        /// Reads one report with its details and the schedule and range settings of its template.
        /// Both joins are LEFT, so a report whose template or custom template row no longer exists
        /// still comes back, with nulls in the rt and temp columns. temp.name is the custom
        /// template's name, reached through rt.custom_template_id.
        /// </summary>
        internal static string SelectReportWithTemplateQuery = @"SELECT
                 ""r"".""report_id""
                ,""r"".""report_name""
                ,""r"".""report_template_id""
                ,""r"".""report_template_name""
                ,""r"".""priority_flag""
                ,""r"".""file_size""
                ,""r"".""file_format""
                ,""r"".""generated_time""
                ,""r"".""creator_user_id""
                ,""r"".""unique_file_id""
                ,""r"".""source_count""
                ,""r"".""source_type""
                ,""r"".""result""
                ,""r"".""json_details""
                ,""rt"".""next_report_date""
                ,""rt"".""template_type""
                ,""rt"".""start_date_time""
                ,""rt"".""end_date_time""
                ,""rt"".""start_days_before""
                ,""rt"".""selected_days""
                ,""rt"".""day_start_time""
                ,""rt"".""day_end_time""
                ,""rt"".""template_type""
                ,""rt"".""is_auto_reset""
                ,""temp"".""name""
              FROM ""Reports"" AS ""r""
              LEFT JOIN ""ReportTemplates"" AS ""rt"" ON ""r"".""report_template_id"" = ""rt"".""template_id""
              LEFT JOIN ""CustomReportTemplates"" AS ""temp"" ON ""rt"".""custom_template_id"" = ""temp"".""id""
              WHERE ""r"".""report_id"" = @report_id";
        internal static string UpdateReportPriorityQuery = @"UPDATE ""Reports""
              SET ""priority_flag"" = @priority_flag
              WHERE ""report_id"" = @report_id";

        // Report into Database MSSQL
        internal static string InsertReportReturningIdQuery = @"INSERT INTO ""Reports""
                (""report_name""
                ,""report_template_id""
                ,""report_template_name""
                ,""priority_flag""
                ,""file_size""
                ,""file_format""
                ,""generated_time""
                ,""creator_user_id""
                ,""unique_file_id""
                ,""source_count""
                ,""source_type""
                ,""result""
                ,""json_details"")
              OUTPUT INSERTED.""report_id""
              VALUES
                (@report_name
                ,@report_template_id
                ,@report_template_name
                ,@priority_flag
                ,@file_size
                ,@file_format
                ,@generated_time
                ,@creator_user_id
                ,@unique_file_id
                ,@source_count
                ,@source_type
                ,@result
                ,@json_details)";

        /// <summary>
        /// RETURNING counterpart of the OUTPUT INSERTED report insert above it, for engines that
        /// support that clause. It inserts the same 13 columns with the same snake_case parameter
        /// names, so both statements must change together.
        /// </summary>
        internal static string InsertReportReturningQuery = @"INSERT INTO ""Reports""
                (""report_name""
                ,""report_template_id""
                ,""report_template_name""
                ,""priority_flag""
                ,""file_size""
                ,""file_format""
                ,""generated_time""
                ,""creator_user_id""
                ,""unique_file_id""
                ,""source_count""
                ,""source_type""
                ,""result""
                ,""json_details"")
              VALUES
                (@report_name
                ,@report_template_id
                ,@report_template_name
                ,@priority_flag
                ,@file_size
                ,@file_format
                ,@generated_time
                ,@creator_user_id
                ,@unique_file_id
                ,@source_count
                ,@source_type
                ,@result
                ,@json_details)
              RETURNING ""report_id""";
        /// <summary>
        /// Deletes the listed reports. It does not touch FileStorage, so their stored files remain
        /// until DeleteFileStorageByIdsQuery removes them by unique_file_id.
        /// </summary>
        internal static string DeleteReportsByIdsQuery = @"DELETE FROM ""Reports""
              WHERE ""report_id"" IN (@report_ids)";

        /// <summary>
        /// Deletes stored files by unique_file_id, the key that Reports rows carry, such as the ids
        /// returned by SelectReportFileIdsQuery.
        /// </summary>
        internal static string DeleteFileStorageByIdsQuery = @"DELETE FROM ""FileStorage""
              WHERE ""unique_file_id"" IN (@unique_file_ids)";

        /// <summary>
        /// Returns the unique_file_id of each listed report. It has to run before
        /// DeleteReportsByIdsQuery for the same ids, because once the Reports rows are deleted
        /// there is nothing left to read the file ids from.
        /// </summary>
        internal static string SelectReportFileIdsQuery = @"SELECT
            ""unique_file_id""
            FROM ""Reports""
            WHERE ""report_id"" IN (@report_ids)";

        // Report Template get paging
        internal static string TemplateSourceCountQuery = @"SELECT
                 ""template_id""
                ,""is_enabled""
                ,""report_name""
                ,""source_type""
                ,""report_frequency""
                ,""latest_status""
                ,""next_report_date""
                ,""create_by""
                ,""last_report_date""
                ,CASE ""source_type""
                    WHEN 1 THEN (SELECT COUNT(*) FROM ""ReportTemplateDevices"" AS ""rtd"" WHERE ""rtd"".""template_id"" = ""rt"".""template_id"")
                    WHEN 2 THEN (SELECT COUNT(*) FROM ""ReportTemplateViews"" AS ""rtv"" WHERE ""rtv"".""template_id"" = ""rt"".""template_id"")
                    WHEN 3 THEN (SELECT COUNT(DISTINCT ""account_id"") FROM ""ReportTemplateAccounts"" AS ""rta"" WHERE ""rta"".""template_id"" = ""rt"".""template_id"")
                    WHEN 4 THEN (SELECT COUNT(*) FROM ""ReportTemplateAccountViews"" AS ""rtav"" WHERE ""rtav"".""template_id"" = ""rt"".""template_id"")
                END AS ""source_count""
              FROM ""ReportTemplates"" AS ""rt""";

        /// <summary>
        /// Counts all rows in Reports as total_count with no filter, so it matches
        /// SelectAllReportsQuery rather than any narrowed list.
        /// </summary>
        internal static string CountReportsQuery = @"SELECT COUNT(*) AS ""total_count""
              FROM ""Reports""";
        internal static string UpdateTemplateNameQuery = @"UPDATE ""ReportTemplates""
              SET
                ""template_name"" = @report_template_name,
                ""report_name"" = @report_name
              WHERE ""template_id"" = @report_template_id";

        /// <summary>
        /// Returns the id and both names for each listed template that exists; ids without a row
        /// are absent.
        /// </summary>
        internal static string SelectTemplateNamesQuery = @"SELECT
                 ""template_id""
                ,""template_name""
                ,""report_name""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds)";

        /// <summary>
        /// Basic identity and tag rows for the listed devices. The id filter sits in the INNER
        /// JOIN's ON clause, which for an inner join has the same effect as a WHERE. A device with
        /// more than one DeviceTag row appears once per tag.
        /// </summary>
        internal static string DeviceBaseInfoTagQuery = @"SELECT 
                ""db"".""device_id"", 
                ""db"".""model_name"", 
                ""dni"".""ip_address"", 
                ""dni"".""host_name"", 
                ""db"".""serial_number"", 
                ""dni"".""sys_location"", 
                ""d"".""is_local_device_agent"", 
                ""dt"".""tag""
              FROM ""DeviceBaseInfo"" AS ""db"" 
              INNER JOIN ""Device"" AS ""d"" ON ""db"".""device_id"" = ""d"".""device_id"" AND ""db"".""device_id"" IN (@deviceIds)
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceTag"" AS ""dt"" ON ""db"".""device_id"" = ""dt"".""device_id""";

        /// <summary>
        /// Reads colour/mono and dual-container capability for the listed devices directly from
        /// DeviceCapability. A device without a capability row is absent from the result rather
        /// than returned with nulls.
        /// </summary>
        internal static readonly string DeviceCapabilityQuery = @"SELECT
                 ""device_id""
                ,""color_mono""
                ,""support_dual_container""
              FROM ""DeviceCapability""
              WHERE ""device_id"" IN (@deviceIds)";

        // Custom Report Template
        internal static readonly string SelectCustomTemplatesQuery = @"SELECT *
              FROM ""CustomReportTemplates""";

        /// <summary>
        /// Reads one custom template row by id with all its columns.
        /// </summary>
        internal static readonly string SelectCustomTemplateByIdQuery = @"SELECT *
              FROM ""CustomReportTemplates""
              WHERE ""id"" = @id";

        // Custom Report Template Insert Database MSSQL
        internal static readonly string InsertCustomTemplateOutputQuery = @"INSERT INTO ""CustomReportTemplates""
                (""name""
                ,""description""
                ,""columns"")
              OUTPUT INSERTED.""id""
              VALUES
                (@name
                ,@description
                ,@columns)";

        /// <summary>
        /// RETURNING counterpart of the OUTPUT INSERTED custom-template insert above. Both insert
        /// name, description and columns and return the new id.
        /// </summary>
        internal static readonly string InsertCustomTemplateReturningQuery = @"INSERT INTO ""CustomReportTemplates""
                (""name""
                ,""description""
                ,""columns"")
              VALUES
                (@name
                ,@description
                ,@columns)
              RETURNING ""id""";

        /// <summary>
        /// Replaces the name, description and columns of one custom template. Templates in
        /// ReportTemplates that point at it through custom_template_id are not changed.
        /// </summary>
        internal static readonly string UpdateCustomTemplateQuery = @"UPDATE ""CustomReportTemplates""
              SET
                 ""name"" = @name
                ,""description"" = @description
                ,""columns"" = @columns
              WHERE ""id"" = @id";

        /// <summary>
        /// Deletes the listed custom templates. Rows in ReportTemplates that reference them through
        /// custom_template_id stay, and TemplateIdByCustomIdQuery finds those rows.
        /// </summary>
        internal static readonly string DeleteCustomTemplatesQuery = @"DELETE
              FROM ""CustomReportTemplates""
              WHERE ""id"" in (@ids)";

        /// <summary>
        /// Counts all custom templates with no filter.
        /// </summary>
        internal static readonly string CountCustomTemplatesQuery = @"SELECT COUNT(*)
              FROM ""CustomReportTemplates""";

        internal static readonly string CountCustomTemplatesByNameQuery = @"SELECT COUNT(*)
              FROM ""CustomReportTemplates""
              WHERE ""name"" = @name";

        /// <summary>
        /// Finds the templates built on a given custom template by matching both template_type and
        /// custom_template_id, so a template of another type that carries the same
        /// custom_template_id is not returned.
        /// </summary>
        internal static readonly string TemplateIdByCustomIdQuery = @"SELECT ""template_id""
              FROM ""ReportTemplates""
              WHERE ""template_type"" = 6 AND ""custom_template_id"" = @customTemplateId"; // template_type = 6 is custom report
    }
}
