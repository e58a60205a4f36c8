/*
 * Supplies the Firebird text of every analytics statement, with identifiers in double quotes
 * doubled inside the verbatim strings. Each property returns a literal and keeps the parameter
 * names and column lists of the SQL Server provider. That lets the parameter helpers and readers
 * in AnalyticsDataAccess serve both dialects unchanged.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Analytics.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Properties
        /// <summary>
        /// RETURNING hands back the generated analytics_data_storage_id as the single value
        /// ExecuteScalar reads. The mask is written as 0, so the row counts as unsent for every
        /// caller mask.
        /// </summary>
        public override string _createAnalyticModel
        {
            get
            {
                return @"INSERT INTO ""AnalyticsDataStorage""(""data_model_json"",""data_model_type"",""affinitiy_mask"",""create_date"")VALUES(@dataModelJson, @dataModelType,0,@createDate) returning ""analytics_data_storage_id""";
            }
        }
        public override string _selectUnsentModels
        {
            get
            {
                return @"SELECT * FROM ""AnalyticsDataStorage"" where BIN_AND(""affinitiy_mask"", @affinityMask)=0";
            }
        }
        /// <summary>
        /// BIN_OR adds the caller's bits without clearing others, so marks from different callers
        /// build up. For example, 4 OR 3 stores 7, and repeating the call leaves 7.
        /// </summary>
        public override string _updateStorageModelSent
        {
            get
            {
                return @"UPDATE ""AnalyticsDataStorage"" SET ""affinitiy_mask""=BIN_OR(""affinitiy_mask"",@affinityMask) where ""analytics_data_storage_id""=@analyticsStorageModelId";
            }
        }
        /// <summary>
        /// Reads the mask of a single model by its id.
        /// </summary>
        public override string _selectAffinityMaskByStorageModeId
        {
            get
            {
                return @"SELECT ""affinitiy_mask"" FROM ""AnalyticsDataStorage"" where ""analytics_data_storage_id""=@analyticsStorageModelId";
            }
        }
        /// <summary>
        /// "group" must stay quoted because GROUP is a reserved word. Rows come oldest first by
        /// receive_time.
        /// </summary>
        public override string _selectUnmergedAlerts
        {
            get
            {
                return @"SELECT ""device_id"" 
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
            }
        }

        /// <summary>
        /// Fourteen columns and fourteen placeholders in matching order. The names must match what
        /// CreateProcessedAlertParams produces, the same set the update binds.
        /// </summary>
        public override string _insertPreprocessedAlerts
        {
            get
            {
                return @"INSERT INTO ""DeviceAlertReport"" 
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
            }
        }

        /// <summary>
        /// device_id, detected and decoded_alert identify the row and are not changed. Every other
        /// column is overwritten, so the alert must carry all current values, not only the changed
        /// ones.
        /// </summary>
        public override string _updatePreprocessedAlerts
        {
            get
            {
                return @"UPDATE ""DeviceAlertReport"" 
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
            }
        }

        public override string _clearUnmergedTable
        {
            get
            {
                return @"DELETE FROM ""UnmergedDeviceAlerts""
                WHERE ""receive_time"" <= @mergedAt";
            }
        }

        /// <summary>
        /// Both bounds are inclusive and compared at full timestamp precision, unlike the day-based
        /// range query below.
        /// </summary>
        public override string _selectProcessedAlertsInRange
        {
            get
            {
                return @"SELECT ""device_id""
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
            }
        }
        /// <summary>
        /// An alert whose resolved is NULL is one that has not ended.
        /// </summary>
        public override string _selectUnfinishedProcessedAlerts
        {
            get
            {
                return @"SELECT ""device_id""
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
            }
        }
        public override string _selectProcessedAlertsWithinRange
        {
            get
            {
                return @"SELECT ""device_id""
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
        #endregion
    }
}
