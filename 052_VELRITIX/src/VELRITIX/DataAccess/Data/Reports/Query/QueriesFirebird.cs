namespace VELRITIX.DataAccess.Data.Reports.Query
{
    using VELRITIX.Utility.DomainModel.Reports.Templates;

    /// <summary>
    /// This class contains queries for Firebird DB.
    /// </summary>
    internal sealed class QueriesFirebird
    {
        /// <summary>
        /// The select query for getting report template data by id
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
        internal const string SelectReportTemplateById = @"SELECT
                 ""template_id""
                ,""template_name""
                ,""report_name""
                ,""template_type""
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
        /// The select query for getting report template details by id
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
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
        /// The select query for getting device ids from a template
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
        internal const string SelectReportTemplateDevices =
            @"SELECT ""device_id""
            FROM ""ReportTemplateDevices""
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// The select query for getting view ids from a template
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
        internal const string SelectReportTemplateViews =
            @"SELECT ""view_id""
            FROM ""ReportTemplateViews""
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Gets a query for selecting report templates paginated
        /// </summary>
        /// <param name="request">The request</param>
        /// <param name="lang">The language</param>
        /// <returns>A query string</returns>
        internal static string SelectReportTemplates(GetReportTemplatesRequest request, string lang)
        {
            // A new helper is built on every call, so no state is shared between requests; the
            // text depends only on the request and the language passed in.
            var builder = new ReportListFirebirdQueryHelper();
            // This returns SQL text only, not results. The caller runs it and supplies any
            // parameters the generated text refers to.
            return builder.GenerateQuery(request, lang);
        }

        /// <summary>
        /// Gets a query for selecting templates count
        /// </summary>
        /// <param name="request">The request</param>
        /// <param name="lang">The language</param>
        /// <returns>A query string</returns>
        internal static string SelectTemplatesCount(GetReportTemplatesRequest request, string lang)
        {
            // The count query comes from the same helper type as the paged list query, so filters
            // built from the same request and language can line up between the two.
            var builder = new ReportListFirebirdQueryHelper();
            // This yields the total number of templates matching the request, which the caller can
            // use for paging next to the list query.
            return builder.GenerateCountQuery(request, lang);
        }

        /// <summary>
        /// Gets a query for selecting reports paginated
        /// </summary>
        /// <param name="request">The request</param>
        /// <param name="whereExpression">The where expression</param>
        /// <param name="lang">The language</param>
        /// <returns>A query string</returns>
        internal static string SelectReports(VELRITIX.Utility.DomainModel.Reports.GetReportRequest request, string whereExpression, string lang)
        {
            // Report queries use a separate helper from template queries. A fresh instance per
            // call keeps calls independent.
            var builder = new ReportFirebirdQueryHelper();
            // The where expression is handed to the helper as given and helps shape the returned
            // SQL, so the caller is responsible for what that text contains.
            return builder.BuildQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// Gets a query for selecting total reports count
        /// </summary>
        /// <param name="request">The request</param>
        /// <param name="whereExpression">The where expression</param>
        /// <param name="lang">The language</param>
        /// <returns>A query string</returns>
        internal static string SelectReportCount(VELRITIX.Utility.DomainModel.Reports.GetReportRequest request, string whereExpression, string lang)
        {
            // The same where expression and request should be passed here as to the list query, so
            // the total and the page are built from matching inputs.
            var builder = new ReportFirebirdQueryHelper();
            // This returns the text of a query that counts all matching reports, independent of
            // the page requested.
            return builder.BuildCountQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// The select query for getting report template data for update by id
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
        internal static string SelectReportTemplateProperties =
            @"SELECT
                 ""template_id""
                ,""template_name""
                ,""report_name""
                ,""template_type""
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
        /// The select query for getting task id from template
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
        internal static string SelectTemplateTask =
            @"SELECT ""task_id""
            FROM ""ReportTemplates""
            WHERE ""template_id"" = @templateId";


        /// <summary>
        /// The delete query for report templates
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateIds
        /// </remarks>
        internal static string DeleteTemplates =
            @"DELETE
            FROM ""ReportTemplates""
            WHERE ""template_id"" in (@templateIds)";

        /// <summary>
        /// Add query for report template
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// templateName
        /// reportName
        /// templateType
        /// fileFormat
        /// sourceType
        /// reportFrequency
        /// scheduleSetings
        /// taskId
        /// nextReportDate
        /// isEnabled
        /// latestStatus
        /// createBy
        /// rangeType
        /// endDateTime
        /// startDateTime
        /// startDaysBefore
        /// selectedDays
        /// dayStartTime
        /// dayEndTime
        /// </remarks>
        internal static string AddTemplate =
            @"INSERT INTO ""ReportTemplates""
                (""template_name""
                ,""report_name""
                ,""template_type""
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
                ,@dayEndTime) returning ""template_id""";

        /// <summary>
        /// Update query for report template
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// templateName
        /// reportName
        /// templateType
        /// fileFormat
        /// sourceType
        /// reportFrequency
        /// scheduleSetings
        /// taskId
        /// nextReportDate
        /// updateBy
        /// rangeType
        /// endDateTime
        /// startDateTime
        /// startDaysBefore
        /// lastUpdate
        /// selectedDays
        /// dayStartTime
        /// dayEndTime
        /// templateId
        /// </remarks>
        internal static string UpdateTemplate =
            @"UPDATE ""ReportTemplates""
            SET
                 ""template_name"" = @templateName
                ,""report_name"" = @reportName
                ,""template_type"" = @templateType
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
        /// The delete query for report devices and views
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
        internal static string DeleteTargets =
            @"EXECUTE BLOCK (templateId integer = @templateId) AS            
            BEGIN
                DELETE
                FROM ""ReportTemplateDevices""
                    WHERE ""template_id"" = :templateId;

                DELETE
                FROM ""ReportTemplateViews""
                WHERE ""template_id"" = :templateId;
            END";

        /// <summary>
        /// The select query for getting task ids from templates
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateIds
        /// </remarks>
        internal static string SelectTemplatesTasks =
            @"SELECT ""task_id""
            FROM ""ReportTemplates""
            WHERE ""template_id"" IN (@templateIds) AND ""task_id"" IS NOT NULL";

        /// <summary>
        /// The select query for getting task ids with nullable task id from templates
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateIds
        /// </remarks>
        internal static string SelectTemplatesTasksWithNullableTaskId =
            @"SELECT ""template_id"", ""task_id""
            FROM ""ReportTemplates""
            WHERE ""template_id"" IN (@templateIds)";

        /// <summary>
        /// The update query for templates isEnable parameter
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// templateIds
        /// isEnable
        /// </remarks>
        internal static string EnableTemplates =
            @"UPDATE ""ReportTemplates""
            SET ""is_enabled"" = @isEnable
            WHERE ""template_id"" IN (@templateIds)";

        /// <summary>
        /// Update query for report template status
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// templateId
        /// latestStatus
        /// last_report_date
        /// </remarks>
        internal static string UpdateTemplateStatus =
            @"UPDATE ""ReportTemplates""
            SET ""latest_status"" = @latestStatus,
                ""last_report_date"" = @last_report_date
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Update query for task resubmit
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// templateId
        /// taskId
        /// nextReportDate
        /// </remarks>
        internal static string UpdateResubmitTemplate =
            @"UPDATE ""ReportTemplates""
                SET
                 ""task_id"" = @taskId
                ,""next_report_date"" = @nextReportDate
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// The delete query for email recipients
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateId
        /// </remarks>
        internal static string DeleteTemplateEmailRecipients = @"DELETE FROM ""ReportTmplNotificationEmail"" WHERE ""template_id"" = @templateId";

        /// <summary>
        /// The select query for template is enabled parameter
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateIds
        /// </remarks>
        internal static string SelectEnabledScheduledReportStatus =
            @"SELECT ""template_id"", ""is_enabled"" FROM ""ReportTemplates"" WHERE ""template_id"" IN (@templateIds)";

        /// <summary>
        /// Update query for report template name
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// report_template_id
        /// report_template_name
        /// report_name
        /// </remarks>
        internal static string UpdateReportTemplateName =
            @"UPDATE ""ReportTemplates""
                SET ""template_name"" = @report_template_name,
                    ""report_name"" = @report_name
                WHERE ""template_id"" = @report_template_id";


        #region COUNTERS

        /// <summary>
        /// Gets report template query for Counters
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// deviceIds
        /// </remarks>
        internal static string GetCountersReportTemplate =
            @"SELECT
                 cnt.*
                ,d.""device_id"" as ""deviceId""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""oem_brand_name""
                ,d.""mac_address""
                ,dbi.""model_name""
                ,d.""sys_location""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,d.""equipment_id""
                ,dtag.""tag""
                ,CAST(1 AS integer) AS rank
	        FROM ""Device"" AS d
            INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
	        LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
            LEFT JOIN {0}
            WHERE d.""device_id"" IN (@deviceIds)
            ORDER BY ""sortable_ip"" DESC, cnt.""added_time""";

        /// <summary>
        /// Gets last data join string
        /// </summary>
        internal static string GetCountersReportLastDateJoin =
            @"(SELECT * FROM ""DeviceCounter"" WHERE ""id"" IN
                    (
						SELECT MAX(""id"")
						FROM ""DeviceCounter""
						GROUP BY ""device_id""
					)) AS cnt ON d.""device_id"" = cnt.""device_id""";

        /// <summary>
        /// Gets report counters by time join string
        /// </summary>
        internal static string GetCountersReportTimeJoin =
            @"""DeviceCounter"" AS cnt ON cnt.""device_id"" = d.""device_id"" {{countersCondition}}";

        #endregion

        #region DEVICE PROPERTIES

        /// <summary>
        /// Gets report template query for Device Properties
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// deviceIds
        /// </remarks>
        internal static string GetDevicePropertiesReportTemplate =
            @"SELECT DISTINCT
                 dbi.""sortable_ip""
                ,d.""device_id""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,d.""oem_brand_name""
                ,dbi.""model_name""
                ,d.""print_speed""
                ,d.""equipment_id""
                ,cpb.""color_mono""
                ,cpb.""support_duplexer""
                ,mmr.""total_memory""
                ,cpb.""support_hdd_ssd""
                ,cpb.""support_staple""
                ,cpb.""support_punch""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""mac_address""
                ,d.""sys_location""
                ,d.""status""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,dtag.""tag""
                ,cnt.""total_total""
                ,cnt.""total_black_white""
                ,cnt.""total_single_color""
                ,cnt.""total_full_color""
                ,cnt.""total_printed""
                ,cnt.""total_copier""
                ,cnt.""fax_black_and_white""
                ,cnt.""full_color_level1""
                ,cnt.""full_color_level2""
                ,cnt.""full_color_level3""
                ,cnt.""total_scanned""
                ,cnt.""copier_total_scaned""
                ,cnt.""fax_total_scaned""
                ,cnt.""other_total_scaned""
                ,cnt.""a3_total""
                ,cnt.""b4_total""
                ,cnt.""a4_total""
                ,cnt.""b5_total""
                ,cnt.""a5_total""
                ,cnt.""folio_total""
                ,cnt.""ledger_total""
                ,cnt.""legal_total""
                ,cnt.""letter_total""
                ,cnt.""statement_total""
                ,cnt.""banner1_total""
                ,cnt.""banner2_total""
                ,cnt.""other1_total""
                ,cnt.""other2_total""
                ,cnt.""duplex_one_side""
                ,cnt.""duplex_two_side""
                ,cnt.""oneinone_total""
                ,cnt.""twoinone_total""
                ,cnt.""fourinone_total""
                ,cnt.""added_time"" as ""counter_added_time""
                ,fw.""system_firmware""
                ,fw.""engine_firmware""
                ,fw.""fax_firmware_port1""
                ,fw.""fax_firmware_port2""
                ,fw.""nic_firmware""
                ,fw.""scanner_firmware""
                ,fw.""panel_firmware""
                ,fw.""hypas_emd_firmware""
                ,fw.""browser_firmware""
                ,dt.""toner_level_black""
                ,dt.""toner_level_cyan""
                ,dt.""toner_level_yellow""
                ,dt.""toner_level_magenta""
                ,dt.""added_time"" as ""toner_added_time""
		    FROM ""Device"" AS d
                    INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
                    LEFT JOIN ""DeviceCapability"" AS cpb ON d.""device_id"" = cpb.""device_id""
                    LEFT JOIN ""DeviceMemory"" AS mmr ON d.""device_id"" = mmr.""device_id""
                    LEFT JOIN ""DeviceFirmware"" AS fw ON d.""device_id"" = fw.""device_id""
                    LEFT JOIN {0}
                    LEFT JOIN {1}
                    LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
            WHERE d.""device_id"" IN (@deviceIds)
		    ORDER BY ""sortable_ip"" DESC";

        #endregion

        #region DEVICE TONERS

        /// <summary>
        /// Gets last date toners join string
        /// </summary>
        internal static string GetTonersReportLastDateJoin =
            @"(
                        SELECT
                             ""DeviceToners"".*
                            ,((COALESCE(""toner_level_black"", 0) + COALESCE(""toner_level_cyan"", 0) + COALESCE(""toner_level_yellow"", 0) + COALESCE(""toner_level_magenta"", 0)) / 4) AS ""average_toner_level""
                        FROM ""DeviceToners""
                        WHERE ""id"" IN
                        (
                            SELECT MAX(""id"")
                            FROM ""DeviceToners""
                            GROUP BY ""device_id""
                        )
                    ) AS dt ON d.""device_id"" = dt.""device_id""";

        /// <summary>
        /// Gets report toners by time join string
        /// </summary>
        internal static string GetTonersReportTimeJoin =
            @"""DeviceToners"" AS dt ON dt.""device_id"" = d.""device_id"" {{tonersCondition}}";
        #endregion

        #region DEVICE ERRORS TOTALS

        /// <summary>
        /// Gets error totals report template query
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// deviceIds
        /// </remarks>
        internal static string GetErrorTotalsReportTemplate =
            @"SELECT
                 d.""device_id""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""oem_brand_name""
                ,d.""mac_address""
                ,dbi.""model_name""
                ,d.""sys_location""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,d.""equipment_id""
                ,dtag.""tag""
                ,SUM(CASE WHEN da.""code"" = 8 THEN 1 ELSE 0 END) AS paper_jam_cnt
                ,SUM(CASE WHEN da.""code"" = 3 THEN 1 ELSE 0 END) AS cover_open_cnt
                ,SUM(CASE WHEN da.""code"" = 1104 THEN 1 ELSE 0 END) AS toner_low_cnt
                ,SUM(CASE WHEN da.""code"" = 1101 THEN 1 ELSE 0 END) AS toner_empty_cnt
                ,SUM(CASE WHEN da.""code"" = 807 THEN 1 ELSE 0 END) AS low_paper_cnt
                ,SUM(CASE WHEN da.""code"" = 808 THEN 1 ELSE 0 END) AS no_paper_cnt
                ,SUM(CASE WHEN da.""code"" = 1107 THEN 1 ELSE 0 END) AS waste_toner_almost_full_cnt
                ,SUM(CASE WHEN da.""code"" = 1109 THEN 1 ELSE 0 END) AS waste_toner_full_cnt
                ,SUM(CASE WHEN da.""code"" = 30 THEN 1 ELSE 0 END) AS call_for_service_cnt
                ,SUM(CASE WHEN da.""code"" = 1111 THEN 1 WHEN da.""code"" = 1112 THEN 1 ELSE 0 END) AS mk_change_cnt
                ,CAST(1 AS integer) AS rank
            FROM ""Device"" AS d 
                INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
                LEFT JOIN ""DeviceAlerts"" AS da ON d.""device_id"" = da.""device_id"" {{errorCondition}}
                LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
            WHERE d.""device_id"" IN (@deviceIds)
            GROUP BY
                 d.""device_id""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""oem_brand_name""
                ,d.""mac_address""
                ,dbi.""model_name""
                ,d.""sys_location""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,d.""equipment_id""
                ,dtag.""tag""
            ORDER BY paper_jam_cnt";

        /// <summary>
        /// Gets last date condition in error report data.
        /// </summary>
        internal static string GetErrorTotalsReportLastDateCondition =
            @"AND da.""receive_time"" >= DATEADD(day, -1, CURRENT_TIMESTAMP)";
        #endregion

        #region DEVICE TONER

        /// <summary>
        /// Gets toner prediction report template query
        /// </summary>
        internal static string GetTonerReportTemplate =
            @"SELECT
                 d.""device_id""
                ,dbi.""model_name""
                ,dbi.""serial_number""
                ,d.""asset_number""
                ,dbi.""ip_address""
                ,d.""sys_location""
                ,dtag.""tag""
                ,tp.""toner_color""
                ,tp.""toner_level""	
                ,tp.""date_of_empty""
                ,tp.""date_of_low""
                --,tp.""pages_to_empty""
                ,tp.""added_time""
		        ,d.""is_local_device_agent""
            FROM ""Device"" AS d
                INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
                LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
                LEFT JOIN ""TonerPredictionInfo"" AS tp ON d.""device_id"" = tp.""device_id"" {{tonerCondition}}
            ORDER BY ""sortable_ip"" DESC, tp.""added_time""";

        /// <summary>
        /// Gets last date condition for toner report from TonerPredictionInfo.
        /// </summary>
        internal static string GetTonerPredictionReportLastDateCondition =
            @"AND tp.""id"" IN 
                (SELECT MAX(tp1.""id"")
                    FROM ""TonerPredictionInfo"" AS tp1
                    GROUP BY tp1.""device_id"", tp1.""toner_color"")";

        #endregion

        /// <summary>
        /// The select query for getting device alerts of the last 30 days
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// deviceIds
        /// </remarks>
        internal static string GetDeviceAlerts =
            @"SELECT
                 d.""device_id""
                ,da.""code""
            FROM ""Device"" AS d
                LEFT JOIN ""DeviceAlerts"" AS da ON d.""device_id"" = da.""device_id""
            WHERE d.""device_id"" IN (@deviceIds) AND DATEDIFF(day, da.""receive_time"", CURRENT_DATE) BETWEEN 0 AND 30";


        /// <summary>
        /// The insert query for template devices
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// templateId
        /// deviceId
        /// </remarks>
        internal static string InsertTemplateDevicesQuery =
            @"INSERT INTO ""ReportTemplateDevices""
            (
                 ""template_id""
                ,""device_id""
            )
            VALUES (
                 @templateId
                ,@deviceId
            )";


        /// <summary>
        /// The insert query for template views
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// templateId
        /// viewId
        /// </remarks>
        internal static string InsertTemplateViewsQuery =
            @"INSERT INTO ""ReportTemplateViews""
            (
                 ""template_id""
                ,""view_id""
            )
            VALUES
            (
                 @templateId
                ,@viewId
            )";

        /// <summary>
        /// The select query for getting email recipients
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// id
        /// </remarks>
        internal static string SelectTemplateEmailRecipients = @"
            SELECT ""recipient"" AS Recipient
            FROM ""ReportTmplNotificationEmail""
            WHERE ""template_id"" = @id";

        /// <summary>
        /// The insert query for template email recipients
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// id
        /// recipient
        /// </remarks>
        internal static string InsertTemplateEmailRecipient = @"
            INSERT INTO ""ReportTmplNotificationEmail"" (""template_id"", ""recipient"")
            VALUES (@id, @recipient)";

        /// <summary>
        /// The select query for getting all report data
        /// </summary>
        internal static string GetReports =
            @"SELECT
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
        /// The select query for getting report data by id
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// report_id
        /// </remarks>
        internal static string GetReportDetails =
            @"SELECT
                 r.""report_id""
                ,r.""report_name""
                ,r.""report_template_id""
                ,r.""report_template_name""
                ,r.""priority_flag""
                ,r.""file_size""
                ,r.""file_format""
                ,r.""generated_time""
                ,r.""creator_user_id""
                ,r.""unique_file_id""
                ,r.""source_count""
                ,r.""source_type""
                ,r.""result""
                ,r.""json_details""
                ,rt.""next_report_date""
                ,rt.""template_type""
			    ,rt.""start_date_time""
				,rt.""end_date_time""
                ,rt.""start_days_before""
                ,rt.""selected_days""
                ,rt.""day_start_time""
                ,rt.""day_end_time""
            FROM ""Reports"" AS r LEFT JOIN ""ReportTemplates"" AS rt
                ON r.""report_template_id"" = rt.""template_id""
            WHERE r.""report_id"" = @report_id";
        
        /// <summary>
        /// The update query for report priority
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// report_id
        /// priority_flag
        /// </remarks>
        internal static string ChangeReportPriority =
            @"UPDATE ""Reports""
            SET ""priority_flag"" = @priority_flag
            WHERE ""report_id"" = @report_id";

        /// <summary>
        /// Add query for report
        /// </summary>
        internal static string AddReportDetails =
            @"INSERT INTO ""Reports""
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
               ,""json_details""
            )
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
               ,@json_details
            )
            RETURNING ""report_id""";

        /// <summary>
        /// The delete query for reports
        /// </summary>
        /// <remarks>
        /// The following parameters are needed while executing:
        /// report_ids
        /// </remarks>
        internal static string DeleteReport =
            @"DELETE FROM ""Reports""
            WHERE ""report_id"" IN (@report_ids)";

        /// <summary>
        /// The select query for getting report template info
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// templateIds
        /// </remarks>
        internal static string SelectTemplateNames = @"
            SELECT ""template_id"", ""template_name"", ""report_name""
            FROM ""ReportTemplates""
            WHERE ""template_id"" IN (@templateIds)";

        /// <summary>
        /// The select query for getting report device info
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// deviceIds
        /// </remarks>
        internal static string SelectReportDeviceInfo = @"
            SELECT 
                ""db"".""device_id"", 
                ""db"".""model_name"", 
                ""db"".""ip_address"", 
                ""db"".""host_name"", 
                ""db"".""serial_number"", 
                ""d"".""sys_location"", 
                ""d"".""is_local_device_agent"", 
                ""dt"".""tag""
            FROM ""DeviceBaseInfo"" AS ""db"" 
                INNER JOIN ""Device"" AS ""d""
                    ON ""db"".""device_id"" = ""d"".""device_id"" AND ""db"".""device_id"" IN (@deviceIds)
                LEFT JOIN ""DeviceTag"" AS ""dt""
                    ON ""db"".""device_id"" = ""dt"".""device_id""";

        /// <summary>
        /// The select query for selecting device color
        /// </summary>
        /// <remarks>
        /// The following parameter is needed while executing:
        /// deviceIds
        /// </remarks>
        internal static readonly string SelectDeviceColorCapability =
            @"SELECT ""device_id"", ""color_mono"" FROM ""DeviceCapability"" WHERE ""device_id"" IN (@deviceIds)";
    }
}
