/*
 * Supplies the Firebird dialect of the rule-engine SQL by overriding the QueryProvider statements
 * with quoted identifiers and Firebird syntax. RuleDataAccess holds one provider, chosen when it
 * is constructed, and reads these properties by name. Each override must therefore keep the base
 * text's parameter names and result columns, or the parameter builders and row converters would
 * not line up. Inserts return the new key with RETURNING, where the base uses OUTPUT INSERTED. The
 * IN (@deviceIds), IN (@alerts) and IN (@viewIds) placeholders are not bound as parameters;
 * RuleDataAccess rewrites them through BuildInClauseSql before running the statement.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Rule.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {

        /// <summary>
        /// Records that the alert was notified for the device and task. From then on
        /// GetTimeWhenAlertHappened skips that alert for the same device, alert and task.
        /// </summary>
        public override string AddAlertNotification => @"INSERT INTO ""AlertNotification"" (""alert"", ""device_id"", ""task_id"") VALUES (@alert, @deviceId, @taskId)";
        /// <summary>
        /// RETURNING hands back the generated event_tracking_id as the single result value.
        /// TrackPropertyChangedEventData reads it with ExecuteScalar and casts it to int.
        /// </summary>
        public override string AddEventTracking => @"INSERT INTO ""EventTracking"" (""device_id"", ""value"", ""device_property"", ""event_track_time"") VALUES( @deviceId, @values, @devicePropertyId, @eventDate) RETURNING ""event_tracking_id"" ";
        /// <summary>
        /// Returns the new alter_id the same way, for CreateAlertDetails.
        /// </summary>
        public override string CreateAlertDetails => @"INSERT INTO ""AlertDetails"" (""event_track_id"", ""alert_flag_value"") VALUES(@eventTrackId, @alertFlag) RETURNING ""alter_id"" ";
        
        public override string GetAllAlertNotifications => @"SELECT ""alert"", ""device_id"" FROM ""AlertNotification"" ";

        public override string GetCurrentDeviceAlerts => @"SELECT	ET.""device_id"", AD.""alert_flag_value"", ET.""device_property""
                                                             FROM ""AlertDetails"" AD  
                                                       INNER JOIN ""EventTracking"" ET 
                                                               ON AD.""event_track_id"" = ET.""event_tracking_id"" 
                                                              AND (ET.""device_property"" = 1 OR ET.""device_property"" = 23)
                                                            WHERE ET.""device_id"" IN (@deviceIds)";

        public override string GetPastOneDayEvents => @"SELECT * 
                                                              FROM ""EventTracking"" 
                                                             WHERE ""device_id"" = @deviceId 
                                                               AND ""device_property"" = @devicePropertyId 
                                                               AND ""event_track_time"" 
                                                                       BETWEEN(DATEADD(day, -1, (SELECT ""event_track_time"" 
                                                                                                   FROM ""EventTracking"" 
                                                                                                  WHERE ""event_tracking_id"" = @eventTrackId))) 
                                                                           AND   (SELECT ""event_track_time""  
                                                                                    FROM ""EventTracking""  
                                                                                   WHERE ""event_tracking_id"" = @eventTrackId)";

        public override string GetTimeWhenAlertHappened => @"SELECT FIRST 1 AD.""alert_flag_value"", ET.""device_id"", ET.""event_track_time"" 
                                                               FROM ""EventTracking"" ET 
                                                         INNER JOIN ""AlertDetails"" AD
                                                                 ON AD.""event_track_id"" = ET.""event_tracking_id"" 
                                                                AND (ET.""device_property"" = 1 OR ET.""device_property"" = 23) 
                                                              WHERE ET.""device_id"" = @deviceId 
                                                                AND ET.""event_track_time""  BETWEEN @pass and @now 
                                                                AND BIN_AND(AD.""alert_flag_value"", @alert) <> 0
                                                                AND (
                                                                        SELECT COUNT(*) 
                                                                          FROM ""AlertNotification"" 
                                                                         WHERE ""AlertNotification"".""device_id"" = @deviceId 
                                                                           AND ""AlertNotification"".""alert"" = @alert 
                                                                           AND ""AlertNotification"".""task_id"" = @taskId 
                                                                    ) = 0
                                                           ORDER BY ET.""event_track_time"" DESC";
      

        /// <summary>
        /// Selects enabled tasks whose trigger data has trigger_settings 3, returning each task id
        /// and its JSON definition.
        /// </summary>
        public override string GetUnresolvedTriggerTasks => @"SELECT ""T"".""task_id"", ""T"".""taskJsonDefinition"" 
                                                                FROM ""Tasks"" T 
                                                          INNER JOIN ""TriggerData"" TD 
                                                                  ON T.""task_id"" = TD.""task_id"" 
                                                               
                                                               WHERE TD.""trigger_settings"" = 3
                                                                 AND T.""isEnable"" = 1";

        public override string RemoveAlertNoficationsByAlert => @"DELETE FROM ""AlertNotification"" WHERE ""device_id"" = @deviceId AND ""alert"" IN (@alerts)";

        public override string RemoveAlertNotificationsByDevice => @"DELETE FROM ""AlertNotification"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Has no WHERE clause, so every notification row of every device is deleted.
        /// </summary>
        public override string RemoveAllAlertNotifications => @"DELETE FROM ""AlertNotification""";

        public override string TasksFroPropertyChangedEventByOccurence => @"SELECT 
                                                                               ""TriggerData"".""task_id"", ""TriggerData"".""trigger_type"", ""TriggerData"".""trigger_settings"", COALESCE(""TriggerData"".""trigger_setting_value"",'') trigger_setting_value, COALESCE(""TriggerData"".""number_occurences_ui"",'0') number_occurences_ui, COALESCE(""TriggerData"".""unresolved_time"",'0') unresolved_time 
                                                                             FROM ""Tasks"" 
                                                                            INNER JOIN ""TriggerData""
                                                                               ON ""Tasks"".""task_id"" = ""TriggerData"".""task_id"" 
                                                                            INNER JOIN ""TriggerTaskDeviceMapping"" 
                                                                               ON ""TriggerTaskDeviceMapping"".""task_id""=""TriggerData"".""task_id"" 
                                                                              AND ""TriggerTaskDeviceMapping"".""device_id"" =  @deviceId
                                                                            WHERE ""Tasks"".""isEnable"" =1 
                                                                              AND ""TriggerData"".""device_property"" =@deviceProperty
                                                                              AND ""TriggerData"".""trigger_settings"" <> 3
                                                                            UNION
                                                                            SELECT	""TriggerData"".""task_id"", ""TriggerData"".""trigger_type"", ""TriggerData"".""trigger_settings"", COALESCE(""TriggerData"".""trigger_setting_value"",'') trigger_setting_value, COALESCE(""TriggerData"".""number_occurences_ui"",'0') number_occurences_ui, COALESCE(""TriggerData"".""unresolved_time"",'0') unresolved_time 
                                                                              FROM ""Tasks"" 
                                                                        INNER JOIN ""TriggerData"" ON ""Tasks"".""task_id"" = ""TriggerData"".""task_id""
                                                                        INNER JOIN ""TaskViewMapping"" ON ""Tasks"".""task_id"" = ""TaskViewMapping"".""task_id"" AND ""TaskViewMapping"".""view_id"" IN (@viewIds)
                                                                             WHERE ""Tasks"".""isEnable""=1 
                                                                               AND ""TriggerData"".""device_property""=@deviceProperty
                                                                               AND ""TriggerData"".""trigger_settings"" <> 3";

        /// <summary>
        /// Stores the occurrence counter for a task and device. It changes only an existing mapping
        /// row and inserts nothing.
        /// </summary>
        public override string UpdateEventOccurence => @"UPDATE ""TriggerTaskDeviceMapping""  SET ""occurence_count""= @counter WHERE ""task_id""= @taskId AND ""device_id""= @deviceId";
    }
}
