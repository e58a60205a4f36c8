/*
 * Supplies the SQL Server text of every analytics statement, with bracketed identifiers. The
 * parameter names, column lists and result shapes are the same as in the Firebird provider, so one
 * set of parameter helpers and readers works with either.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Analytics.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region Properties
        /// <summary>
        /// The batch runs the INSERT and then SELECT SCOPE_IDENTITY(), the identity this INSERT
        /// generated in the current scope, which ExecuteScalar returns as the new id. The mask
        /// starts at 0.
        /// </summary>
        public override string _createAnalyticModel
        {
            get
            {
                return @"INSERT INTO [AnalyticsDataStorage]
                                ([data_model_json]
                                ,[data_model_type]
                                ,[affinitiy_mask]
                                ,[create_date])
                        VALUES (@dataModelJson, @dataModelType, 0, @createDate) SELECT SCOPE_IDENTITY()";
            }
        }
        public override string _selectUnsentModels
        {
            get
            {
                return @"SELECT * FROM [AnalyticsDataStorage] WHERE [affinitiy_mask] & @affinityMask = 0";
            }
        }
        /// <summary>
        /// | sets the caller's bits and keeps the rest, so repeating the call changes nothing
        /// further. For example, 6 | 1 stores 7.
        /// </summary>
        public override string _updateStorageModelSent
        {
            get
            {
                return @"UPDATE [AnalyticsDataStorage] SET [affinitiy_mask]= [affinitiy_mask] | @affinityMask WHERE [analytics_data_storage_id]=@analyticsStorageModelId";
            }
        }
        public override string _selectAffinityMaskByStorageModeId
        {
            get
            {
                return @"SELECT [affinitiy_mask] FROM [AnalyticsDataStorage] WHERE [analytics_data_storage_id]=@analyticsStorageModelId";
            }
        }
        /// <summary>
        /// [group] is bracketed because GROUP is a reserved word, and ordering by receive_time
        /// returns the oldest alerts first.
        /// </summary>
        public override string _selectUnmergedAlerts
        {
            get
            {
                return @"SELECT [device_id]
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
              ORDER BY receive_time";
            }
        }

        /// <summary>
        /// Same fourteen columns and placeholders as the Firebird insert, so one parameter set from
        /// CreateProcessedAlertParams fits both.
        /// </summary>
        public override string _insertPreprocessedAlerts
        {
            get
            {
                return @"INSERT INTO [DeviceAlertReport] 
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
            }
        }
        /// <summary>
        /// The WHERE key of device_id, detected and decoded_alert is left untouched. An alert whose
        /// detected value differs from the stored one matches no row, and the update then changes
        /// nothing.
        /// </summary>
        public override string _updatePreprocessedAlerts
        {
            get
            {
                return @"UPDATE [DeviceAlertReport] 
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
              WHERE [device_id] = @deviceId AND [detected] = @detected AND [decoded_alert] = @decodedAlert
            ";
            }
        }

        /// <summary>
        /// Deletes through the same inclusive receive_time bound that the unmerged select uses.
        /// </summary>
        public override string _clearUnmergedTable { get { return @"DELETE FROM [UnmergedDeviceAlerts]
                WHERE receive_time <= @mergedAt"; } }

        /// <summary>
        /// Inclusive on both ends at full datetime precision, bound by startTime and endTime.
        /// </summary>
        public override string _selectProcessedAlertsInRange
        {
            get
            {
                return @"SELECT [device_id]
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
            }
        }

        /// <summary>
        /// A NULL resolved marks an alert that has not ended.
        /// </summary>
        public override string _selectUnfinishedProcessedAlerts
        {
            get
            {
                return @"SELECT [device_id]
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
            }
        }

        /// <summary>
        /// CONVERT(Date, ...) drops the time part, so whole days are compared. Three cases match:
        /// detected inside the range; detected no later than the end day and still open; or
        /// detected no later than the start day and resolved on or after it, which keeps alerts
        /// that span the start. With range 10 to 12, an alert detected on 9 and resolved on 10
        /// matches the third case, while one detected on 9 and resolved on 9 matches none.
        /// </summary>
        public override string _selectProcessedAlertsWithinRange
        {
            get
            {
                return @"SELECT [device_id]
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
              WHERE ( (CONVERT(Date, [detected]) >= CONVERT(Date, @startDate) AND CONVERT(Date, [detected]) <= CONVERT(Date, @endDate)) OR
                      (CONVERT(Date, [detected]) <= CONVERT(Date, @endDate) AND [resolved] IS NULL) OR
                      (CONVERT(Date, [detected]) <= CONVERT(Date, @startDate) AND CONVERT(Date, [resolved]) >= CONVERT(Date, @startDate))
                    ) AND [device_id] IN (@deviceIds)";
            }
        }
        #endregion
    }
}
