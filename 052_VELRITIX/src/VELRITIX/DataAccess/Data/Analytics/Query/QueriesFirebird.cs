/*
 * Firebird versions of the analytics statements, using the same parameter names so one parameter
 * list serves either dialect. Identifiers are double-quoted, which in Firebird makes them
 * case-sensitive and lets reserved words such as group be used as column names. BIN_AND and BIN_OR
 * take the place of the & and | operators, RETURNING takes the place of OUTPUT, and CAST(... AS
 * DATE) takes the place of CONVERT(date, ...).
 */
namespace VELRITIX.DataAccess.Data.Analytics.Query
{
    public class QueriesFirebird
    {
        internal const string CreateAnalyticModel = @"INSERT INTO ""AnalyticsDataStorage""(""data_model_json"",""data_model_type"",""affinitiy_mask"",""create_date"")VALUES(@dataModelJson, @dataModelType,0,@createDate) returning ""analytics_data_storage_id""";

        internal const string SelectUnsentModels = @"SELECT * FROM ""AnalyticsDataStorage"" where BIN_AND(""affinitiy_mask"", @affinityMask)=0";

        /// <summary>
        /// BIN_OR sets the given bits and keeps the others; applying the same mask twice changes
        /// nothing.
        /// </summary>
        internal const string UpdateStorageModelSent = @"UPDATE ""AnalyticsDataStorage"" SET ""affinitiy_mask""=BIN_OR(""affinitiy_mask"",@affinityMask) where ""analytics_data_storage_id""=@analyticsStorageModelId";

        /// <summary>
        /// Yields no row for an unknown id, as in the SQL Server form.
        /// </summary>
        internal const string SelectAffinityMaskByStorageModelId = @"SELECT ""affinitiy_mask"" FROM ""AnalyticsDataStorage"" where ""analytics_data_storage_id""=@analyticsStorageModelId";

        /// <summary>
        /// Inclusive cutoff and ascending receive_time, as the merge step reads alerts in arrival
        /// order.
        /// </summary>
        internal const string SelectUnmergedAlerts = @"SELECT ""device_id"" 
                    ,""severity_level""
                    ,""training_level""
                    ,""group""
                    ,""group_index""
                    ,""location""
                    ,""code""
                    ,""code_decoded""
                    ,""description""
                    ,""receive_time""
                    ,""total_pages""
                    ,""sys_up_time""
                    ,""device_status""
              FROM ""UnmergedDeviceAlerts""
              WHERE ""receive_time"" <= @until
              ORDER BY ""receive_time""";

        /// <summary>
        /// Placeholder names match CreateProcessedAlertParams, so the same fourteen-parameter list
        /// works here.
        /// </summary>
        internal const string InsertPreprocessedAlerts = @"INSERT INTO ""DeviceAlertReport"" 
              (""device_id""
              ,""decoded_alert""
              ,""detected""
              ,""resolved""
              ,""sys_up_time_detected""
              ,""sys_up_time_resolved""
              ,""total_pages_detected""
              ,""total_pages_resolved""
              ,""device_status_detected""
              ,""device_status_resolved""
              ,""polling_entries_count""
              ,""is_adjusted""
              ,""quality_rating""
              ,""weight""
            )
            VALUES 
              ( @deviceId, 
                @decodedAlert, 
                @detected, 
                @resolved, 
                @sysUpTimeDetected, 
                @sysUpTimeResolved, 
                @totalPagesDetected, 
                @totalPagesResolved, 
                @deviceStatusDetected, 
                @deviceStatusResolved,
                @pollingEntriesCount,
                @isAdjusted,
                @qualityRating,
                @weight);";

        /// <summary>
        /// Keyed on device_id, detected and decoded_alert; a key that matches no row updates
        /// nothing.
        /// </summary>
        internal const string UpdatePreprocessedAlerts = @"UPDATE ""DeviceAlertReport"" 
              SET ""resolved"" = @resolved,
                  ""sys_up_time_detected"" = @sysUpTimeDetected,
                  ""sys_up_time_resolved"" = @sysUpTimeResolved,
                  ""total_pages_detected"" = @totalPagesDetected,
                  ""total_pages_resolved"" = @totalPagesResolved,
                  ""device_status_detected"" = @deviceStatusDetected,
                  ""device_status_resolved"" = @deviceStatusResolved,
                  ""polling_entries_count"" = @pollingEntriesCount,
                  ""is_adjusted"" = @isAdjusted,
                  ""quality_rating"" = @qualityRating,
                  ""weight"" = @weight
              WHERE ""device_id"" = @deviceId AND ""detected"" = @detected AND ""decoded_alert"" = @decodedAlert;
            ";

        /// <summary>
        /// Pairs with SelectUnmergedAlerts: the same inclusive cutoff removes the rows that query
        /// returned.
        /// </summary>
        internal const string ClearUnmergedTable = @"DELETE FROM ""UnmergedDeviceAlerts""
                WHERE ""receive_time"" <= @mergedAt";

        /// <summary>
        /// Filters on detected only, with both bounds inclusive at full timestamp precision.
        /// </summary>
        internal const string SelectProcessedAlertsInRange = @"SELECT ""device_id""
                  ,""decoded_alert""
                  ,""detected""
                  ,""resolved""
                  ,""sys_up_time_detected""
                  ,""sys_up_time_resolved""
                  ,""total_pages_detected""
                  ,""total_pages_resolved""
                  ,""device_status_detected""
                  ,""device_status_resolved""
                  ,""polling_entries_count""
                  ,""is_adjusted""
                  ,""quality_rating""
                  ,""weight""
              FROM ""DeviceAlertReport"" 
              where ""detected"" >= @startTime and ""detected"" <= @endTime";

        /// <summary>
        /// Returns every alert whose resolved is null, across all devices.
        /// </summary>
        internal const string SelectUnfinishedProcessedAlerts = @"SELECT ""device_id""
                  ,""decoded_alert""
                  ,""detected""
                  ,""resolved""
                  ,""sys_up_time_detected""
                  ,""sys_up_time_resolved""
                  ,""total_pages_detected""
                  ,""total_pages_resolved""
                  ,""device_status_detected""
                  ,""device_status_resolved""
                  ,""polling_entries_count""
                  ,""is_adjusted""
                  ,""quality_rating""
                  ,""weight""
              FROM ""DeviceAlertReport""
              WHERE ""resolved"" IS NULL";

        internal const string SelectProcessedAlertsWithinRange = @"SELECT ""device_id""
                  ,""decoded_alert""
                  ,""detected""
                  ,""resolved""
                  ,""sys_up_time_detected""
                  ,""sys_up_time_resolved""
                  ,""total_pages_detected""
                  ,""total_pages_resolved""
                  ,""device_status_detected""
                  ,""device_status_resolved""
                  ,""polling_entries_count""
                  ,""is_adjusted""
                  ,""quality_rating""
                  ,""weight""
              FROM ""DeviceAlertReport""
              WHERE ( (CAST(""detected"" AS DATE) >= CAST(@startDate AS DATE) AND CAST(""detected"" AS DATE) <= CAST(@endDate AS DATE)) OR
                      (CAST(""detected"" AS DATE) <= CAST(@endDate AS DATE) AND ""resolved"" IS NULL) OR
                      (CAST(""detected"" AS DATE) <= CAST(@startDate AS DATE) AND CAST(""resolved"" AS DATE) >= CAST(@startDate AS DATE))
                    ) AND ""device_id"" IN (@deviceIds)";
    }
}
