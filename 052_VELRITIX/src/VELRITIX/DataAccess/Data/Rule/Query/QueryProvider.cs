/*
 * Holds the default rule-engine SQL, in SQL Server syntax with bracketed identifiers, as virtual
 * string properties that RuleDataAccess reads by name. FirebirdQueryProvider derives from this
 * class and overrides the same properties. A change to a statement here must keep its parameter
 * names and result columns in step with its override, and with the parameter builders and
 * converters RuleDataAccess uses. Placeholders written as IN (@name) are rewritten into value
 * lists by BuildInClauseSql rather than bound as parameters.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
namespace VELRITIX.DataAccess.Data.Rule.Query
{
    public partial class QueryProvider
    {

        /// <summary>
        /// Writes one row per notified device, alert and task. While such a row exists,
        /// GetTimeWhenAlertHappened no longer reports that alert for the same task.
        /// </summary>
        public virtual string AddAlertNotification => @"INSERT INTO [AlertNotification] (alert, device_id, task_id) VALUES (@alert, @deviceId, @taskId)";
        /// <summary>
        /// OUTPUT INSERTED.event_tracking_id returns the new identity value as the statement's
        /// single result, which ExecuteScalar reads in TrackPropertyChangedEventData.
        /// </summary>
        public virtual string AddEventTracking => @"INSERT INTO [EventTracking] (device_id, value, device_property, event_track_time) OUTPUT INSERTED.event_tracking_id VALUES(@deviceId, @values, @devicePropertyId, @eventDate)  ";
        /// <summary>
        /// Returns the new alter_id to CreateAlertDetails in the same way.
        /// </summary>
        public virtual string CreateAlertDetails => @"INSERT INTO [AlertDetails] (event_track_id, alert_flag_value) OUTPUT INSERTED.alter_id VALUES(@eventTrackId, @alertFlag)";

        public virtual string GetAllAlertNotifications => @"SELECT alert, device_id FROM [AlertNotification] ";
        /// <summary>
        /// Only events whose device_property is 1 or 23 are joined, so alerts recorded against
        /// other properties are not returned.
        /// </summary>
        public virtual string GetCurrentDeviceAlerts => @"SELECT ET.device_id, AD.alert_flag_value, ET.device_property
                                                     FROM AlertDetails AD
                                                    INNER JOIN EventTracking ET
                                                       ON AD.event_track_id = ET.event_tracking_id
                                                      AND (ET.device_property = 1 OR ET.device_property = 23 )
                                                    WHERE ET.device_id IN (@deviceIds)";
        public virtual string GetPastOneDayEvents => @"SELECT * 
                                                              FROM EventTracking 
                                                             WHERE device_id = @deviceId 
                                                               AND device_property = @devicePropertyId 
                                                               AND event_track_time 
                                                                       BETWEEN(DATEADD(day, -1, (SELECT event_track_time 
                                                                                                   FROM EventTracking 
                                                                                                  WHERE event_tracking_id = @eventTrackId))) 
                                                                           AND   (SELECT event_track_time  
                                                                                    FROM EventTracking  
                                                                                   WHERE event_tracking_id = @eventTrackId)";

        public virtual string GetTimeWhenAlertHappened => @"SELECT TOP 1 AD.alert_flag_value, ET.device_id , ET.event_track_time
                                                               FROM EventTracking ET 
                                                         INNER JOIN AlertDetails AD
                                                                 ON AD.event_track_id = ET.event_tracking_id 
                                                                AND (ET.device_property = 1 OR ET.device_property = 23) 
                                                              WHERE ET.device_id = @deviceId 
                                                                AND ET.event_track_time BETWEEN @pass and @now
                                                                AND (AD.alert_flag_value & @alert) <> 0
                                                                AND ( SELECT COUNT(1) 
                                                                          FROM [AlertNotification] 
                                                                         WHERE [AlertNotification].device_id = @deviceId 
                                                                           AND [AlertNotification].alert = @alert
                                                                           AND [AlertNotification].task_id = @taskId
                                                                    ) = 0
                                                           ORDER BY ET.event_track_time DESC";

        /// <summary>
        /// The trigger_settings = 3 filter sits in the join condition, which for an inner join
        /// filters like a WHERE clause. This text has no isEnable condition.
        /// </summary>
        public virtual string GetUnresolvedTriggerTasks => @"SELECT [Tasks].[task_id], [Tasks].[taskJsonDefinition]
                                                                FROM [Tasks]
                                                          INNER JOIN [TriggerData] TD
                                                                  ON [Tasks].[task_id] = TD.[task_id]
                                                               AND TD.trigger_settings = 3";
        public virtual string RemoveAlertNoficationsByAlert => @"DELETE FROM [AlertNotification] WHERE [device_id] = @deviceId AND [alert] IN(@alerts)";
        public virtual string RemoveAlertNotificationsByDevice => @"DELETE FROM [AlertNotification] WHERE [device_id] = @deviceId";
        /// <summary>
        /// Deletes all notifications for all devices.
        /// </summary>
        public virtual string RemoveAllAlertNotifications => @"DELETE FROM AlertNotification";
        public virtual string TasksFroPropertyChangedEventByOccurence => @";SELECT 
                                                                               [TriggerData].[task_id], [TriggerData].[trigger_type], [TriggerData].[trigger_settings], ISNULL([TriggerData].[trigger_setting_value],'') trigger_setting_value, ISNULL([TriggerData].[number_occurences_ui],'0') number_occurences_ui, ISNULL([TriggerData].unresolved_time,'0') unresolved_time
                                                                             FROM [Tasks]
                                                                            INNER JOIN [TriggerData]
                                                                               ON [Tasks].[task_id] = [TriggerData].[task_id]
                                                                            INNER JOIN [TriggerTaskDeviceMapping] 
                                                                               ON [TriggerTaskDeviceMapping].task_id=[TriggerData].task_id 
                                                                              AND [TriggerTaskDeviceMapping].[device_id] =  @deviceId
                                                                            WHERE [Tasks].[isEnable] =1 AND [TriggerData].[device_property] =@deviceProperty And trigger_settings <> 3
                                                                            UNION
                                                                            SELECT	[TriggerData].[task_id], [TriggerData].[trigger_type], [TriggerData].[trigger_settings], ISNULL([TriggerData].[trigger_setting_value],'') trigger_setting_value, ISNULL([TriggerData].[number_occurences_ui],'0') number_occurences_ui, ISNULL([TriggerData].unresolved_time,'0') unresolved_time 
                                                                              FROM [Tasks]
                                                                        INNER JOIN [TriggerData] ON [Tasks].[task_id] = [TriggerData].[task_id]
                                                                        INNER JOIN [TaskViewMapping] ON [Tasks].[task_id] = [TaskViewMapping].[task_id]  AND [TaskViewMapping].view_id IN (@viewIds)
                                                                             WHERE [Tasks].[isEnable] =1 AND [TriggerData].[device_property] =@deviceProperty And trigger_settings <> 3";
        public virtual string UpdateEventOccurence => @"UPDATE [TriggerTaskDeviceMapping] SET [occurence_count] = @counter WHERE [task_id] = @taskId AND [device_id] = @deviceId";
    }
}
