/*
 * SQL Server statements for the analytics store, bound by name to the parameters DbParamHelper
 * builds. A storage row starts with mask 0; UpdateStorageModelSent ORs a caller's mask into it,
 * and SelectUnsentModels returns the rows still lacking those bits. Raw alerts are read from
 * UnmergedDeviceAlerts up to a cutoff, then deleted by ClearUnmergedTable with the same cutoff;
 * running the delete first would remove rows before they are read. DeviceAlertReport holds the
 * processed alerts, which are inserted, updated by the key of device, detection time and decoded
 * alert, and queried by time or date.
 */
namespace VELRITIX.DataAccess.Data.Analytics.Query
{
    public class Queries
    {
        /// <summary>
        /// OUTPUT INSERTED returns the new id as a one-row result. The mask starts at 0, so the row
        /// counts as unsent for every nonzero mask, and create_date comes from the server clock
        /// rather than from a parameter.
        /// </summary>
        internal const string CreateAnalyticModel = @"INSERT INTO [AnalyticsDataStorage]
                (          
                [data_model_json],        
                [data_model_type],         
                [affinitiy_mask],
                [create_date]
                )
                OUTPUT INSERTED.analytics_data_storage_id
                VALUES 
                ( 
                @dataModelJson, 
                @dataModelType,
                0,
                GETUTCDATE()
                );";

        internal const string SelectUnsentModels = @"SELECT * FROM AnalyticsDataStorage where affinitiy_mask & @affinityMask=0";

        /// <summary>
        /// The OR keeps every other bit and is idempotent, so repeating it for the same mask leaves
        /// the value unchanged, for example 5 | 2 = 7 and 7 | 2 = 7.
        /// </summary>
        internal const string UpdateStorageModelSent = @"UPDATE AnalyticsDataStorage SET affinitiy_mask=affinitiy_mask|@affinityMask where
               analytics_data_storage_id=@analyticsStorageModelId";

        /// <summary>
        /// Returns one mask column, or no row at all when the id does not exist.
        /// </summary>
        internal const string SelectAffinityMaskByStorageModelId = @"SELECT affinitiy_mask FROM AnalyticsDataStorage where analytics_data_storage_id=@analyticsStorageModelId";

        /// <summary>
        /// The cutoff is inclusive, and ascending receive_time returns the alerts in arrival order
        /// for merging.
        /// </summary>
        internal const string SelectUnmergedAlerts = @"SELECT [device_id] 
                    ,[severity_level]
                    ,[training_level]
                    ,[group]
                    ,[group_index]
                    ,[location]
                    ,[code]
                    ,[code_decoded]
                    ,[description]
                    ,[receive_time]
                    ,[total_pages]
                    ,[sys_up_time]
                    ,[device_status]
              FROM [UnmergedDeviceAlerts]
              WHERE receive_time <= @until
              ORDER BY [receive_time]";

        internal const string ClearUnmergedTable = @"DELETE FROM [UnmergedDeviceAlerts]
                WHERE receive_time <= @mergedAt";

        /// <summary>
        /// Both bounds are inclusive and compare full date-times on detected only; resolved is
        /// ignored.
        /// </summary>
        internal const string SelectProcessedAlertsInRange = @"SELECT [device_id]
                  ,[decoded_alert]
                  ,[detected]
                  ,[resolved]
                  ,[sys_up_time_detected]
                  ,[sys_up_time_resolved]
                  ,[total_pages_detected]
                  ,[total_pages_resolved]
                  ,[device_status_detected]
                  ,[device_status_resolved]
                  ,[polling_entries_count]
                  ,[is_adjusted]
                  ,[quality_rating]
                  ,[weight]
              FROM [DeviceAlertReport] 
              where [detected] >= @startTime and [detected] <= @endTime";

        /// <summary>
        /// The fourteen columns and placeholders line up one-to-one with
        /// CreateProcessedAlertParams.
        /// </summary>
        internal const string InsertPreprocessedAlerts = @"INSERT INTO [DeviceAlertReport] 
              ([device_id]
              ,[decoded_alert]
              ,[detected]
              ,[resolved]
              ,[sys_up_time_detected]
              ,[sys_up_time_resolved]
              ,[total_pages_detected]
              ,[total_pages_resolved]
              ,[device_status_detected]
              ,[device_status_resolved]
              ,[polling_entries_count]
              ,[is_adjusted]
              ,[quality_rating]
              ,[weight]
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
        /// The three key columns appear only in WHERE and are never changed. If no row matches the
        /// key, nothing is updated and no row is inserted.
        /// </summary>
        internal const string UpdatePreprocessedAlerts = @"UPDATE [DeviceAlertReport] 
              SET [resolved] = @resolved,
                  [sys_up_time_detected] = @sysUpTimeDetected,
                  [sys_up_time_resolved] = @sysUpTimeResolved,
                  [total_pages_detected] = @totalPagesDetected,
                  [total_pages_resolved] = @totalPagesResolved,
                  [device_status_detected] = @deviceStatusDetected,
                  [device_status_resolved] = @deviceStatusResolved,
                  [polling_entries_count] = @pollingEntriesCount,
                  [is_adjusted] = @isAdjusted,
                  [quality_rating] = @qualityRating,
                  [weight] = @weight
              WHERE [device_id] = @deviceId AND [detected] = @detected AND [decoded_alert] = @decodedAlert;
            ";

        /// <summary>
        /// A null resolved marks an alert that is still open.
        /// </summary>
        internal const string SelectUnfinishedProcessedAlerts = @"SELECT [device_id]
                  ,[decoded_alert]
                  ,[detected]
                  ,[resolved]
                  ,[sys_up_time_detected]
                  ,[sys_up_time_resolved]
                  ,[total_pages_detected]
                  ,[total_pages_resolved]
                  ,[device_status_detected]
                  ,[device_status_resolved]
                  ,[polling_entries_count]
                  ,[is_adjusted]
                  ,[quality_rating]
                  ,[weight]
              FROM [DeviceAlertReport]
              WHERE [resolved] IS NULL";

        /// <summary>
        /// CONVERT(date, ...) drops the time part, and a row matches on any of three branches:
        /// detected inside the range, detected by the end date and still unresolved, or detected by
        /// the start date and resolved on or after it. With a range of the 10th to the 12th, an
        /// alert detected on the 8th and resolved on the 11th matches the third branch, while one
        /// detected on the 13th matches none.
        /// </summary>
        internal const string SelectProcessedAlertsWithinRange = @"SELECT [device_id]
                  ,[decoded_alert]
                  ,[detected]
                  ,[resolved]
                  ,[sys_up_time_detected]
                  ,[sys_up_time_resolved]
                  ,[total_pages_detected]
                  ,[total_pages_resolved]
                  ,[device_status_detected]
                  ,[device_status_resolved]
                  ,[polling_entries_count]
                  ,[is_adjusted]
                  ,[quality_rating]
                  ,[weight]
              FROM [DeviceAlertReport]
              WHERE ( (CONVERT(date, [detected]) >= CONVERT(date, @startDate) AND CONVERT(date, [detected]) <= CONVERT(date, @endDate)) OR
                      (CONVERT(date, [detected]) <= CONVERT(date, @endDate) AND [resolved] IS NULL) OR
                      (CONVERT(date, [detected]) <= CONVERT(date, @startDate) AND CONVERT(date, [resolved]) >= CONVERT(date, @startDate))
                    ) AND device_id IN (@deviceIds)";
    }
}
