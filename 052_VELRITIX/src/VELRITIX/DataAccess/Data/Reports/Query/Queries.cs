/*
 * Holds the SQL text for report templates, their device and view targets, e-mail recipients,
 * generated reports and custom report templates, as string members of one internal class that
 * nothing here executes. Many statements come in MsSql and Firebird pairs that differ only where
 * the dialects do: OUTPUT INSERTED against RETURNING for new ids, ROW_NUMBER against grouped
 * MAX(id) subqueries for newest rows, and a semicolon batch against EXECUTE BLOCK. The report
 * queries are templates. Their {0} and {1} slots take one of the join fragments defined beside
 * them, and doubled-brace markers such as {{errorCondition}} must be replaced with a condition
 * before the text is sent.
 */
namespace VELRITIX.DataAccess.Data.Reports.Query
{
    /// <summary>
    /// Contains SQL queries for Reports.
    /// </summary>
    internal class Queries
    {
        #region Report Templates

        /// <summary>
        /// Selects a report template which is not effected by device/view deletion.
        /// </summary>
        internal const string SelectReportTemplateById = @"SELECT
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
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Selects the details of a report template.
        /// </summary>
        internal const string SelectReportTemplateDetailsById = @"SELECT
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
        /// Selects the devices of a report template.
        /// </summary>
        internal const string SelectReportTemplateDevices = @"SELECT ""device_id""
              FROM ""ReportTemplateDevices""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Selects the views of a report template.
        /// </summary>
        internal const string SelectReportTemplateViews = @"SELECT ""view_id""
              FROM ""ReportTemplateViews""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Returns the task_id stored on one template row. The result is empty when no template has
        /// the id, and a single null when the template exists but has no task.
        /// </summary>
        internal static string SelectTemplateTask = @"SELECT ""task_id""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Reads the template columns needed to manage its schedule, including is_enabled,
        /// latest_status, task_id and next_report_date, which the two selects above leave out. It
        /// leaves out the date-range columns, so a caller that must rebuild the range needs
        /// SelectReportTemplateById instead.
        /// </summary>
        internal static string SelectReportTemplateProperties = @"SELECT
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
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Deletes every template whose id is in the list. A single parameter inside IN matches a
        /// list only when the caller or its data library expands it into one placeholder per id;
        /// bound as a plain scalar it matches just one id. This statement touches only
        /// ReportTemplates. DeleteTargetsMsSql, DeleteTargetsFirebird and
        /// DeleteTemplateEmailRecipients are the statements here that clear the rows keyed by
        /// template_id in the other tables.
        /// </summary>
        internal static string DeleteTemplates = @"DELETE
              FROM ""ReportTemplates""
              WHERE ""template_id"" in (@templateIds)";

        internal static string AddTemplateMsSql = @"INSERT INTO ""ReportTemplates"" 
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
                ,""day_end_time"")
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
                ,@dayEndTime)";

        /// <summary>
        /// Firebird form of AddTemplateMsSql, with the same columns and parameters. Firebird has no
        /// OUTPUT clause, so the new template_id comes back through the trailing RETURNING clause
        /// instead. A column added to one of the two statements must be added to the other, or the
        /// two databases store different template data.
        /// </summary>
        internal static string AddTemplateFirebird = @"INSERT INTO ""ReportTemplates""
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
                ,""day_end_time"")            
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
                ,@dayEndTime)
              returning ""template_id""";

        internal static string UpdateTemplate = @"UPDATE ""ReportTemplates""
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
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Clears both target tables for one template in a single SQL Server batch. The two DELETEs
        /// run in order within one command, so devices and views are removed together. The template
        /// can then be given a fresh target list through InsertTemplateDevicesQuery and
        /// InsertTemplateViewsQuery.
        /// </summary>
        internal static string DeleteTargetsMsSql = @"DELETE
              FROM ""ReportTemplateDevices""
              WHERE ""template_id"" = @templateId;

              DELETE
              FROM ""ReportTemplateViews""
              WHERE ""template_id"" = @templateId;";

        internal static string DeleteTargetsFirebird = @"EXECUTE BLOCK (templateId integer = @templateId) AS            
              BEGIN
                DELETE
                FROM ""ReportTemplateDevices""
                WHERE ""template_id"" = :templateId;

                DELETE
                FROM ""ReportTemplateViews""
                WHERE ""template_id"" = :templateId;
              END";

        /// <summary>
        /// Lists the task ids of the given templates and skips templates with no task. The result
        /// can therefore have fewer rows than ids passed in, and it does not say which template
        /// each task came from. SelectTemplatesTasksWithNullableTaskId returns template and task
        /// pairs instead.
        /// </summary>
        internal static string SelectTemplatesTasks = @"SELECT ""task_id""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds) AND ""task_id"" IS NOT NULL";

        /// <summary>
        /// Returns one template_id and task_id pair per matching template, with task_id null where
        /// no task is set. Ids that match no template yield no row.
        /// </summary>
        internal static string SelectTemplatesTasksWithNullableTaskId = @"SELECT ""template_id"", ""task_id""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds)";

        internal static string EnableTemplates = @"UPDATE ""ReportTemplates""
              SET ""is_enabled"" = @isEnable
              WHERE ""template_id"" IN (@templateIds)";

        internal static string UpdateTemplateStatus = @"UPDATE ""ReportTemplates""
              SET
                ""latest_status"" = @latestStatus,
                ""last_report_date"" = @last_report_date
              WHERE ""template_id"" = @templateId";

        internal static string UpdateResubmitTemplate = @"UPDATE ""ReportTemplates""
              SET
                 ""task_id"" = @taskId
                ,""next_report_date"" = @nextReportDate
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// SQL Server counters report. {0} receives a join fragment that must define the alias cnt,
        /// such as GetCountersReportLastDateJoinMsSql for the newest reading per device or
        /// GetCountersReportTimeJoin for several readings. rank numbers rows by total_printed
        /// descending, so totals 900, 500 and 500 get ranks 1, 2 and 3, with the tie broken
        /// arbitrarily. Devices with no counter row have a null total_printed, which SQL Server
        /// sorts last in descending order. The LEFT JOINs keep devices that lack a network
        /// interface, tag or counter.
        /// </summary>
        internal static string GetCountersReportTemplateMsSql = @"SELECT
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
        /// Firebird counters report with the same columns as the SQL Server form. Here rank is the
        /// constant 1 on every row, and rows are ordered by sortable_ip descending and then by
        /// counter added_time, so rank carries no ordering. {0} takes a fragment defining cnt, such
        /// as GetCountersReportLastDateJoinFirebird or GetCountersReportTimeJoin.
        /// </summary>
        internal static string GetCountersReportTemplateFirebird = @"SELECT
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
              ORDER BY ""sortable_ip"" DESC, ""cnt"".""added_time""";

        /// <summary>
        /// SQL Server fragment for {0} that joins only each device's newest counter row. ROW_NUMBER
        /// restarts for each device_id and counts from the highest id. For one device with rows 5,
        /// 9 and 12, the row with id 12 gets nmb 1 and is the only one kept. Newest here means
        /// highest id, not latest added_time. The nmb = 1 test is in the ON clause, so a device
        /// with no counters still appears, with null counter columns.
        /// </summary>
        internal static string GetCountersReportLastDateJoinMsSql = @"(SELECT *, ROW_NUMBER() over (PARTITION BY ""device_id"" ORDER BY ""id"" DESC) AS ""nmb""
               FROM ""DeviceCounter""
              ) AS ""cnt"" ON ""d"".""device_id"" = ""cnt"".""device_id"" AND ""nmb"" = 1";

        /// <summary>
        /// Firebird form of the newest-counter join, built without window functions. The inner
        /// query takes MAX(id) per device_id, and the RIGHT JOIN pulls back the full DeviceCounter
        /// row for each of those ids, giving one row per device that has counters. For rows 5, 9
        /// and 12 of one device, only id 12 survives. Devices without counters stay in the report
        /// through the outer LEFT JOIN.
        /// </summary>
        internal static string GetCountersReportLastDateJoinFirebird = @"(SELECT ""cnt1"".*
               FROM ""DeviceCounter"" AS ""cnt1""
               RIGHT JOIN
               (SELECT MAX(""id"") AS ""id""
                FROM ""DeviceCounter""
                GROUP BY ""device_id""
               ) ""cnt2"" ON (""cnt1"".""id"" = ""cnt2"".""id"")
              ) AS ""cnt"" ON ""d"".""device_id"" = ""cnt"".""device_id""";

        /// <summary>
        /// Fragment for {0} that joins every counter row of a device, giving one report row per
        /// reading. The literal {{countersCondition}} sits in the ON clause and must be replaced
        /// with text that continues that condition before execution. Because the filter sits in ON,
        /// a device with no matching reading stays as a single row with null counters.
        /// </summary>
        internal static string GetCountersReportTimeJoin = @"""DeviceCounter"" AS ""cnt"" ON ""cnt"".""device_id"" = ""d"".""device_id"" {{countersCondition}}";

        /// <summary>
        /// Device properties report joining base info, network interface, capability, memory,
        /// firmware, counters, toners and tags. {0} and {1} must receive one fragment defining
        /// alias cnt and one defining alias dt. LEFT JOIN is already written before each slot, so
        /// the fragments begin with the table or subquery. DISTINCT drops only rows that are
        /// identical in every column, so each extra counter reading, toner reading or tag still
        /// makes its own row. With multi-row fragments, a device with 3 counter and 2 toner
        /// readings yields 6 rows.
        /// </summary>
        internal static string GetDevicePropertiesReportTemplate = @"SELECT DISTINCT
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
              ORDER BY ""sortable_ip"" DESC";

        /// <summary>
        /// SQL Server fragment joining each device's newest toner row, chosen as for counters by
        /// highest id per device. average_toner_level adds the four toner columns, counting nulls
        /// as 0, and always divides by 4. Levels 80, 60, null and 40 give 180 / 4 = 45, and a
        /// device with only black at 80 gives 20. With integer columns the division truncates, so
        /// 181 / 4 = 45. average_toner2_level does the same for the second set of columns.
        /// </summary>
        internal static string GetTonersReportLastDateJoinMsSql = @"(SELECT
                  * 
                 ,((ISNULL(toner_level_black, 0 ) + ISNULL(toner_level_cyan, 0 ) + ISNULL(toner_level_yellow, 0 ) + ISNULL(toner_level_magenta, 0 ))/4) AS ""average_toner_level""
                 ,((ISNULL(""toner_level_black2"", 0) + ISNULL(""toner_level_cyan2"", 0) + ISNULL(""toner_level_yellow2"", 0) + ISNULL(""toner_level_magenta2"", 0)) / 4) AS ""average_toner2_level""
                 ,row_number() OVER (PARTITION BY ""device_id"" ORDER BY ""id"" DESC) AS ""nmb1""
               FROM ""DeviceToners""
              ) AS ""dt"" ON ""d"".""device_id"" = ""dt"".""device_id"" AND ""nmb1"" = 1";

        /// <summary>
        /// Firebird form of the newest-toner join. It uses MAX(id) per device with a RIGHT JOIN to
        /// fetch the full row, and COALESCE in place of ISNULL for the same averages: black 80,
        /// cyan 60, yellow null and magenta 40 give (80 + 60 + 0 + 40) / 4 = 45.
        /// </summary>
        internal static string GetTonersReportLastDateJoinFirebird = @"(SELECT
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
        /// Fragment joining every toner row of a device, so a device contributes one row per toner
        /// reading. The literal {{tonersCondition}} in the ON clause must be replaced before
        /// execution. Devices without a matching reading remain, with null toner columns.
        /// </summary>
        internal static string GetTonersReportTimeJoin = @"""DeviceToners"" AS ""dt"" ON ""dt"".""device_id"" = ""d"".""device_id"" {{tonersCondition}}";

        /// <summary>
        /// Combined device report with identity, capability, firmware, alert counts and option
        /// licenses. Each SUM adds 1 per joined alert whose code equals its value, so codes 8, 8
        /// and 3 give paper_jam_cnt 2 and cover_open_cnt 1; mk_change_cnt counts 1111 and 1112
        /// together. {{errorCondition}} sits in the alert join's ON clause, so filtered-out alerts
        /// leave counts at 0 instead of dropping the device. The optional_functions subquery turns
        /// OptionalFunctions rows of type 0 to 8 into one license column each. Any non-aggregated
        /// column added to SELECT must also be added to GROUP BY.
        /// </summary>
        internal static string GetDeviceCommonReportTemplate = @"SELECT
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
        /// SQL Server error totals per device. Alert codes are counted as in the combined device
        /// report, with {{errorCondition}} in the alert join so devices with no matching alerts get
        /// zeros. rank orders devices by paper-jam count descending, so jam counts 4, 7 and 0 get
        /// ranks 2, 1 and 3. The statement has no ORDER BY, so rank is a value to sort on, not the
        /// order in which rows arrive.
        /// </summary>
        internal static string GetErrorTotalsReportTemplateMsSql = @"SELECT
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
        /// Firebird error totals with the same columns and grouping as the SQL Server form. Here
        /// rank is the constant 1, and rows come back ordered by paper_jam_cnt ascending, so the
        /// device with the fewest jams comes first.
        /// </summary>
        internal static string GetErrorTotalsReportTemplateFirebird = @"SELECT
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
        /// Condition for {{errorCondition}} that keeps only alerts received in the 24 hours before
        /// the current UTC time. It begins with AND because it continues the existing ON condition
        /// of the alert join.
        /// </summary>
        internal static string GetErrorTotalsReportLastDateConditionMsSql = @"AND ""da"".""receive_time"" >= DATEADD(day, -1, GETUTCDATE())";

        /// <summary>
        /// Firebird form of the same 24-hour condition, measured from CURRENT_TIMESTAMP rather than
        /// from a UTC clock.
        /// </summary>
        internal static string GetErrorTotalsReportLastDateConditionFirebird = @"AND ""da"".""receive_time"" >= DATEADD(day, -1, CURRENT_TIMESTAMP)";

        /// <summary>
        /// Toner prediction report. {0} takes one of the TonerPredictionInfo fragments below, which
        /// must define alias tp. There is no WHERE clause, so every device with base info is
        /// listed, once per joined prediction row, and devices without predictions appear once with
        /// null tp columns. Rows are ordered by sortable_ip descending and then by prediction
        /// added_time.
        /// </summary>
        internal static string GetTonerReportTemplate = @"SELECT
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
              ORDER BY ""sortable_ip"" DESC, ""tp"".""added_time""";

        /// <summary>
        /// Fragment for {0} that joins every prediction row of a device. The literal
        /// {{tonerCondition}} in the ON clause must be replaced before execution. Unlike the
        /// newest-row fragments that follow, it has no dialect-specific syntax.
        /// </summary>
        internal static string GetTonerPredictionReportAnyCondition = @"""TonerPredictionInfo"" AS ""tp"" ON ""d"".""device_id"" = ""tp"".""device_id"" {{tonerCondition}}";

        /// <summary>
        /// SQL Server fragment keeping only the newest prediction per device and toner color. The
        /// subquery takes MAX(id) for each (device_id, toner_color) pair, so black rows 3 and 7
        /// plus cyan rows 4 and 9 leave ids 7 and 9. The IN test is in the ON clause, so devices
        /// without predictions still appear once.
        /// </summary>
        internal static string GetTonerPredictionReportLastDateConditionMsSql = @"""TonerPredictionInfo"" AS ""tp"" ON ""d"".""device_id"" = ""tp"".""device_id"" AND ""tp"".""id"" IN 
              (SELECT MAX(""tp1"".""id"")
               FROM ""TonerPredictionInfo"" AS ""tp1""
               GROUP BY ""tp1"".""device_id"", ""tp1"".""toner_color"")";

        /// <summary>
        /// Firebird form, built as a derived table. It takes MAX(id) per device and color, RIGHT
        /// JOINs back to TonerPredictionInfo to fetch the full rows, and joins the result to the
        /// device as tp. This keeps one row per color per device, like the SQL Server fragment.
        /// </summary>
        internal static string GetTonerPredictionReportLastDateConditionFirebird = @"(SELECT ""tp1"".*
              FROM ""TonerPredictionInfo"" AS ""tp1""
              RIGHT JOIN
              (SELECT MAX(""id"") AS ""id""
              FROM ""TonerPredictionInfo""
              GROUP BY ""device_id"", ""toner_color"")
              ""tp2"" ON (""tp1"".""id"" = ""tp2"".""id"")
              ) AS ""tp"" ON ""d"".""device_id"" = ""tp"".""device_id""";

        /// <summary>
        /// Lists the alert codes of the given devices received within the last 30 days on SQL
        /// Server. DATEDIFF counts day boundaries crossed, so an alert from late yesterday counts
        /// as 1 and one from 30 calendar days ago is still included, while a future receive_time
        /// gives a negative value and is excluded. The date test is in WHERE, so a device with no
        /// alert in the window returns no row at all, even though the join is LEFT.
        /// </summary>
        internal static string GetDeviceAlertsMsSql = @"SELECT
                 ""d"".""device_id""
                ,""da"".""code""
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds) AND DATEDIFF(day, ""da"".""receive_time"", GETDATE()) BETWEEN 0 AND 30";

        /// <summary>
        /// Firebird form of the 30-day alert list, measured against CURRENT_DATE instead of
        /// GETDATE. Devices without an alert in the window again yield no row.
        /// </summary>
        internal static string GetDeviceAlertsFirebird = @"SELECT
                 ""d"".""device_id""
                ,""da"".""code""
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
              WHERE ""d"".""device_id"" IN (@deviceIds) AND DATEDIFF(day, ""da"".""receive_time"", CURRENT_DATE) BETWEEN 0 AND 30";

        #endregion

        #region Report Template Target

        /// <summary>
        /// Adds one device to a template's target list, one row per execution. Nothing in the
        /// statement itself prevents inserting the same template and device pair twice.
        /// </summary>
        internal static string InsertTemplateDevicesQuery = @"INSERT INTO ""ReportTemplateDevices""
                (""template_id""
                ,""device_id"")
              VALUES
                (@templateId
                ,@deviceId)";

        /// <summary>
        /// Adds one view to a template's target list, one row per execution, in the same shape as
        /// InsertTemplateDevicesQuery.
        /// </summary>
        internal static string InsertTemplateViewsQuery = @"INSERT INTO ""ReportTemplateViews""
                (""template_id""
                ,""view_id"")
              VALUES
                (@templateId
                ,@viewId)";

        #endregion

        #region Report Template Email Recipient

        /// <summary>
        /// Removes every recipient address of one template, so the recipient list can be rewritten
        /// row by row with InsertTemplateEmailRecipient.
        /// </summary>
        internal static string DeleteTemplateEmailRecipients = @"DELETE
              FROM ""ReportTmplNotificationEmail""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Returns the id and is_enabled flag of each listed template. Ids with no template produce
        /// no row, so a missing row and a disabled template are different results.
        /// </summary>
        internal static string SelectEnabledScheduledReportStatus = @"SELECT
                 ""template_id""
                ,""is_enabled""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds)";

        internal static string SelectTemplateEmailRecipients = @"SELECT ""recipient"" AS ""Recipient""
              FROM ""ReportTmplNotificationEmail""
              WHERE ""template_id"" = @id";

        internal static string InsertTemplateEmailRecipient = @"INSERT INTO ""ReportTmplNotificationEmail""
                (""template_id""
                ,""recipient"")
              VALUES
                (@id
                ,@recipient)";

        #endregion

        #region Reports
        /// <summary>
        /// Lists every generated report with no filter or ordering. json_details is not read here;
        /// GetReportDetails reads it.
        /// </summary>
        internal static string GetReports = @"SELECT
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
        /// Reads one report together with the template settings that produced it and, through
        /// CustomReportTemplates, the custom template's name. Both joins are LEFT, so a report
        /// whose template or custom template no longer exists still comes back, with those columns
        /// null. template_type is selected twice, so the result has two columns of that name.
        /// </summary>
        internal static string GetReportDetails = @"SELECT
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
                ,""temp"".""name""
              FROM ""Reports"" AS ""r""
              LEFT JOIN ""ReportTemplates"" AS ""rt"" ON ""r"".""report_template_id"" = ""rt"".""template_id""
              LEFT JOIN ""CustomReportTemplates"" AS ""temp"" ON ""rt"".""custom_template_id"" = ""temp"".""id""
              WHERE ""r"".""report_id"" = @report_id";

        internal static string ChangeReportPriority = @"UPDATE ""Reports""
              SET ""priority_flag"" = @priority_flag
              WHERE ""report_id"" = @report_id";

        /// <summary>
        /// Stores a generated report's metadata on SQL Server and returns the new report_id through
        /// OUTPUT INSERTED. unique_file_id is the value that GetReportsUniqueFileIds and
        /// DeleteReportsInFileStorage use to reach the report's file in FileStorage.
        /// </summary>
        internal static string AddReportDetailsMsSql = @"INSERT INTO ""Reports""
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
        /// Firebird form of AddReportDetailsMsSql, returning report_id through RETURNING. Both
        /// statements must keep the same column list.
        /// </summary>
        internal static string AddReportDetailsFirebird = @"INSERT INTO ""Reports""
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
        /// Deletes the listed reports, with the IN list binding rule described at DeleteTemplates.
        /// Their FileStorage rows are not touched. Reading the ids with GetReportsUniqueFileIds
        /// before this delete keeps the files reachable, because afterwards the Reports rows
        /// holding unique_file_id are gone.
        /// </summary>
        internal static string DeleteReports = @"DELETE FROM ""Reports""
              WHERE ""report_id"" IN (@report_ids)";

        /// <summary>
        /// Deletes stored files by unique_file_id. The statement has no link to Reports, so it
        /// needs an id list gathered while the report rows still existed.
        /// </summary>
        internal static string DeleteReportsInFileStorage = @"DELETE FROM ""FileStorage""
              WHERE ""unique_file_id"" IN (@unique_file_ids)";

        /// <summary>
        /// Collects unique_file_id for the listed reports to feed DeleteReportsInFileStorage.
        /// Reports that no longer exist contribute nothing.
        /// </summary>
        internal static string GetReportsUniqueFileIds = @"SELECT
            ""unique_file_id""
            FROM ""Reports""
            WHERE ""report_id"" IN (@report_ids)";
        #endregion

        /// <summary>
        /// Lists every template with a source_count taken from the target table its source_type
        /// selects. A source_type of 1 counts ReportTemplateDevices rows, 2 counts
        /// ReportTemplateViews rows, and any other value gives null. A template with source_type 1
        /// and 3 device rows shows 3, even if it also has view rows.
        /// </summary>
        internal static string SelectAllReportTemplates = @"SELECT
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
                END AS ""source_count""
              FROM ""ReportTemplates"" AS ""rt""";

        /// <summary>
        /// Counts all rows in Reports under the alias total_count; an empty table gives 0.
        /// </summary>
        internal static string SelectReportsCount = @"SELECT COUNT(*) AS ""total_count""
              FROM ""Reports""";

        internal static string UpdateReportTemplateName = @"UPDATE ""ReportTemplates""
              SET
                ""template_name"" = @report_template_name,
                ""report_name"" = @report_name
              WHERE ""template_id"" = @report_template_id";

        /// <summary>
        /// Returns the id and both names of each listed template, with the IN list binding rule
        /// described at DeleteTemplates.
        /// </summary>
        internal static string SelectTemplateNames = @"SELECT
                 ""template_id""
                ,""template_name""
                ,""report_name""
              FROM ""ReportTemplates""
              WHERE ""template_id"" IN (@templateIds)";

        /// <summary>
        /// Reads display fields for the listed devices. The IN filter sits in the INNER JOIN
        /// condition, which for an inner join filters the same way a WHERE clause would. Only
        /// devices present in both DeviceBaseInfo and Device are returned, and a device with
        /// several tags returns one row per tag.
        /// </summary>
        internal static string SelectReportDeviceInfo = @"SELECT 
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

        #region Report Device Data

        /// <summary>
        /// Reads color_mono and support_dual_container for the listed devices. Devices with no
        /// DeviceCapability row yield no row.
        /// </summary>
        internal static readonly string SelectDeviceColorCapability = @"SELECT
                 ""device_id""
                ,""color_mono""
                ,""support_dual_container""
              FROM ""DeviceCapability""
              WHERE ""device_id"" IN (@deviceIds)";

        #endregion

        #region Custom Report Template

        /// <summary>
        /// Reads every column of every custom template. Because of SELECT *, the result shape
        /// follows the table, so a column added to the table appears here without changing this
        /// text.
        /// </summary>
        internal static readonly string SelectCustomReportTemplates = @"SELECT *
              FROM ""CustomReportTemplates""";

        /// <summary>
        /// Reads one custom template by id and returns no row when none matches.
        /// </summary>
        internal static readonly string SelectCustomReportTemplate = @"SELECT *
              FROM ""CustomReportTemplates""
              WHERE ""id"" = @id";

        /// <summary>
        /// Inserts a custom template on SQL Server and returns the generated id through OUTPUT
        /// INSERTED.
        /// </summary>
        internal static readonly string InsertCustomReportTemplateMsSql = @"INSERT INTO ""CustomReportTemplates""
                (""name""
                ,""description""
                ,""columns"")
              OUTPUT INSERTED.""id""
              VALUES
                (@name
                ,@description
                ,@columns)";

        /// <summary>
        /// Firebird form of the custom template insert, returning the id through RETURNING.
        /// </summary>
        internal static readonly string InsertCustomReportTemplateFirebird = @"INSERT INTO ""CustomReportTemplates""
                (""name""
                ,""description""
                ,""columns"")
              VALUES
                (@name
                ,@description
                ,@columns)
              RETURNING ""id""";

        /// <summary>
        /// Replaces the name, description and columns of one custom template. Report templates that
        /// point to it through custom_template_id keep that link.
        /// </summary>
        internal static readonly string UpdateCustomReportTemplate = @"UPDATE ""CustomReportTemplates""
              SET
                 ""name"" = @name
                ,""description"" = @description
                ,""columns"" = @columns
              WHERE ""id"" = @id";

        /// <summary>
        /// Deletes the listed custom templates without checking ReportTemplates.
        /// SelectTemplatesIdByCustomTemplate is the statement here that finds report templates
        /// still referring to one.
        /// </summary>
        internal static readonly string DeleteCustomReportTemplates = @"DELETE
              FROM ""CustomReportTemplates""
              WHERE ""id"" in (@ids)";

        /// <summary>
        /// Counts all custom templates, giving 0 when there are none.
        /// </summary>
        internal static readonly string SelectCustomReportTemplatesNumber = @"SELECT COUNT(*)
              FROM ""CustomReportTemplates""";

        /// <summary>
        /// Counts custom templates with exactly the given name, so a result above 0 means the name
        /// is already in use. Whether the comparison ignores case depends on the database
        /// collation.
        /// </summary>
        internal static readonly string SelectCustomReportTemplatesNumberByName = @"SELECT COUNT(*)
              FROM ""CustomReportTemplates""
              WHERE ""name"" = @name";
        #endregion

        /// <summary>
        /// Finds report templates with template_type 6 that point at the given custom template.
        /// Templates of any other type are not returned, even if their custom_template_id matches.
        /// </summary>
        internal static readonly string SelectTemplatesIdByCustomTemplate = @"SELECT ""template_id""
              FROM ""ReportTemplates""
              WHERE ""template_type"" = 6 AND ""custom_template_id"" = @customTemplateId";
    }
}
