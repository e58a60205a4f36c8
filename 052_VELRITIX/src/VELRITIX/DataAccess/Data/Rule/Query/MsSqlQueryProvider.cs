/*
 * Supplies the SQL Server statement text for the rule data layer by overriding QueryProvider
 * properties. Each getter returns a fixed string whose scalar @-names are bound by
 * DbParamRuleHelper's builders. @viewIds, @deviceIds and @alerts are list placeholders that must
 * be replaced as text, through BuildInClauseSql, before the statement runs. The inserts into
 * EventTracking and AlertDetails return the new key through OUTPUT INSERTED. AlertNotification
 * rows record alerts already raised for a device and task, and GetTimeWhenAlertHappened checks
 * them before it returns a match.
 */
using VELRITIX.DataAccess.Data.Rule.Query;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Rule.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {

        #region query

        public override string TasksFroPropertyChangedEventByOccurence
        {
            get
            {
                return @"
                    SELECT	TriggerData.task_id,
		                    TriggerData.trigger_type,
                            TriggerData.trigger_settings,
                            ISNULL(TriggerData.trigger_setting_value,'') AS trigger_setting_value,
                            ISNULL(TriggerData.number_occurences_ui,'') AS number_occurences_ui,
                            ISNULL(TriggerData.unresolved_time,'') AS unresolved_time 
                    FROM Tasks
                    INNER JOIN TriggerData ON Tasks.task_id = TriggerData.task_id
                    --- Target as device
                    INNER JOIN TriggerTaskDeviceMapping 
                    ON TriggerTaskDeviceMapping.task_id=TriggerData.task_id 
                    AND TriggerTaskDeviceMapping.device_id=@deviceId

                    WHERE Tasks.isEnable=1 
                    AND TriggerData.device_property=@deviceProperty
                    AND TriggerData.trigger_settings <> 3

                    UNION

                    SELECT	TriggerData.task_id,
		                    TriggerData.trigger_type,
                            TriggerData.trigger_settings,
                            ISNULL(TriggerData.trigger_setting_value,'') AS trigger_setting_value,
                            ISNULL(TriggerData.number_occurences_ui,'') AS number_occurences_ui,
                            ISNULL(TriggerData.unresolved_time,'') AS unresolved_time 
                    FROM Tasks
                    INNER JOIN TriggerData ON Tasks.task_id = TriggerData.task_id
                    --- Target as view
                    INNER JOIN TaskViewMapping TVM 
		            ON Tasks.task_id = TVM.task_id
					AND TVM.view_id IN (@viewIds)

                    WHERE Tasks.isEnable=1 
                    AND TriggerData.device_property=@deviceProperty 
                    AND TriggerData.trigger_settings <> 3";

            }
        }



        public override string AddEventTracking
        {
            get
            {
                return @"Insert Into [EventTracking]
                    (
                     [device_id],
                     [value],
                     [device_property],
                     [event_track_time]
                    )
                    OUTPUT INSERTED.event_tracking_id
                    VALUES(
                            @deviceId,
                            @values,
                            @devicePropertyId,
                            @eventDate
                    );";
            }
        }

        public override string GetPastOneDayEvents
        {
            get
            {
                return @"SELECT *
                      FROM EventTracking
                      WHERE device_id= @deviceId
                      AND device_property= @devicePropertyId
                      AND event_track_time
                      BETWEEN (DATEADD(day, -1, (SELECT event_track_time from EventTracking where event_tracking_id= @eventTrackId))) 
			          AND (SELECT event_track_time FROM EventTracking WHERE event_tracking_id= @eventTrackId) ";
            }
        }

        /// <summary>
        /// Returns the new row's key through OUTPUT INSERTED, from the column alter_id as it is
        /// named.
        /// </summary>
        public override string CreateAlertDetails
        {
            get
            {
                return @"INSERT INTO AlertDetails(event_track_id,alert_flag_value)
                      OUTPUT INSERTED.alter_id
                      VALUES (@eventTrackId,@alertFlag);";

            }
        }

        public override string UpdateEventOccurence
        {

            get
            {
                return @"Update TriggerTaskDeviceMapping set occurence_count= @counter where task_id= @taskId and device_id= @deviceId;";
            }
        }

        /// <summary>
        /// This is the complement of the trigger_settings filter above. With a plain join and no
        /// DISTINCT, a task appears once for each matching TriggerData row.
        /// </summary>
        public override string GetUnresolvedTriggerTasks
        {
            get
            {
                return @"SELECT [Tasks].[task_id],
	                 [Tasks].[taskJsonDefinition]
                      FROM [Tasks]
                      INNER JOIN [TriggerData]
                      ON [Tasks].[task_id] = [TriggerData].[task_id]
                      WHERE [TriggerData].[trigger_settings] = 3
                      AND [Tasks].[isEnable] = 1";
            }
        }

        /// <summary>
        /// Keeps only alerts whose event has device_property 1 or 23. It returns every AlertDetails
        /// row for the listed devices, not only the latest one.
        /// </summary>
        public override string GetCurrentDeviceAlerts
        {
            get
            {
                return @"SELECT	[ET].[device_id], 
		                [AD].[alert_flag_value],
                        [ET].[device_property]
                     FROM [AlertDetails] AS [AD]
                     INNER JOIN [EventTracking] AS [ET]
                     ON [AD].[event_track_id] = [ET].[event_tracking_id] AND ([ET].[device_property] = 1 OR [ET].[device_property] = 23)
                     WHERE [ET].device_id IN (@deviceIds)";
            }
        }

        public override string GetTimeWhenAlertHappened
        {
            get
            {
                return @"
                SELECT TOP 1 AD.[alert_flag_value],
	                   ET.[device_id],
	                   ET.[event_track_time]
                FROM [EventTracking] AS ET
                INNER JOIN [AlertDetails] AS AD
                ON [AD].[event_track_id] = [ET].[event_tracking_id] AND ([ET].[device_property] = 1 OR [ET].[device_property] = 23)
                WHERE [ET].device_id = @deviceId
                AND ET.[event_track_time] BETWEEN @pass and @now
                AND AD.[alert_flag_value] & @alert <> 0 
                AND (
	                SELECT count(*) 
	                FROM [AlertNotification]
	                WHERE [AlertNotification].[device_id] = @deviceId
	                AND [AlertNotification].[alert] = @alert
                    AND [AlertNotification].[task_id] = @taskId
	                ) = 0
                ORDER BY [ET].[event_track_time] DESC
             ";
            }
        }

        /// <summary>
        /// After this row exists, GetTimeWhenAlertHappened returns nothing for the same device,
        /// alert and task.
        /// </summary>
        public override string AddAlertNotification
        {
            get
            {
                return @"
                       INSERT INTO AlertNotification ([alert], [device_id], [task_id])
                       VALUES (@alert, @deviceId, @taskId)
                    ";
            }
        }

        /// <summary>
        /// Selects alert and device_id, the two columns that ConvertDeviceAlertsByAlert reads.
        /// </summary>
        public override string GetAllAlertNotifications
        {
            get
            {
                return @"SELECT [alert],
                      [device_id]
                      FROM [AlertNotification]";
            }
        }

        /// <summary>
        /// Has no WHERE clause, so it clears the notification records of every device and task.
        /// </summary>
        public override string RemoveAllAlertNotifications
        {
            get
            {
                return @"
                DELETE
                FROM [AlertNotification]
                ";
            }
        }

        /// <summary>
        /// Removes every alert for the device, across all tasks.
        /// </summary>
        public override string RemoveAlertNotificationsByDevice
        {
            get
            {
                return @"
                    DELETE
                    FROM [AlertNotification]
                    WHERE [device_id] = @deviceId
                    ";
            }
        }

        public override string RemoveAlertNoficationsByAlert
        {
            get
            {
                return @"
                DELETE
                FROM [AlertNotification]
                WHERE [device_id] = @deviceId
                AND [alert] IN (@alerts)
                ";
            }
        }
        #endregion
    }
}
