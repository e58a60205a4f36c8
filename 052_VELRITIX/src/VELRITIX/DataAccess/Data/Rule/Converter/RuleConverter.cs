/*
 * Turns the rows of an IDataReader into rule model objects. Each list converter passes a
 * row-mapping lambda to ConvertData, which reads forward and collects one object per row. Columns
 * are found by name through GetOrdinal on every row. ReadLatestDeviceAlert walks the rows itself
 * and keeps only the last one. None of these methods close or dispose the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;

using VELRITIX.DataAccess.Data.Rule.Model;

using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.DataAccess.Data.Rule.Converter
{
    public class RuleConverter
    {

        #region Method

        /// <summary>
        /// Maps five columns per row and never reads trigger_type, so triggerType stays 0 on every
        /// result.
        /// </summary>
        internal static List<TriggerSettingData> ConvertTriggerSettings(IDataReader dr)
        {
            return ConvertData(dr, reader =>
           {
               return new TriggerSettingData
               {
                   taskId = reader.GetInt32(reader.GetOrdinal("task_id")),
                   triggerSettingId = reader.GetInt32(reader.GetOrdinal("trigger_settings")),
                   triggerEventValue = reader.GetString(reader.GetOrdinal("trigger_setting_value")),
                   uiOccurence = reader.GetInt32(reader.GetOrdinal("number_occurences_ui")),
                   unresolvedTime = reader.GetInt64(reader.GetOrdinal("unresolved_time"))

               };
           });
        }

        /// <summary>
        /// Adds trigger_type to the five columns above. This matches the column list of
        /// TasksFroPropertyChangedEventByOccurence, whose ISNULL wrappers keep these columns from
        /// arriving as NULL.
        /// </summary>
        internal static List<TriggerSettingData> ConvertTriggerSettingsWithType(IDataReader dr)
        {
            return ConvertData(dr, reader =>
           {
               return new TriggerSettingData
               {
                   taskId = reader.GetInt32(reader.GetOrdinal("task_id")),
                   triggerSettingId = reader.GetInt32(reader.GetOrdinal("trigger_settings")),
                   triggerEventValue = reader.GetString(reader.GetOrdinal("trigger_setting_value")),
                   uiOccurence = reader.GetInt32(reader.GetOrdinal("number_occurences_ui")),
                   unresolvedTime = reader.GetInt64(reader.GetOrdinal("unresolved_time")),
                   triggerType = reader.GetInt32(reader.GetOrdinal("trigger_type"))

               };
           });
        }

        /// <summary>
        /// Casts device_property straight to TrackedProperty. The value is read as an int and is
        /// not range-checked against the enum's members.
        /// </summary>
        internal static List<EventTrackingInfo> ConvertEventTrackings(IDataReader dr)
        {
            return ConvertData(dr, reader =>
          {
              return new EventTrackingInfo
              {
                  eventTackingId = reader.GetInt32(reader.GetOrdinal("event_tracking_id")),
                  deviceProperty = (TrackedProperty)reader.GetInt32(reader.GetOrdinal("device_property")),
                  deviceId = reader.GetString(reader.GetOrdinal("device_id")),
                  jsonValue = reader.GetString(reader.GetOrdinal("value")),
                  eventTime = reader.GetDateTime(reader.GetOrdinal("event_track_time"))
              };
          });
        }

        /// <summary>
        /// Reads the two columns that GetUnresolvedTriggerTasks selects.
        /// </summary>
        internal static List<UnresolvedTriggerTasks> ConvertUnresolvedTasks(IDataReader dr)
        {
            return ConvertData(dr, reader =>
           {
               return new UnresolvedTriggerTasks
               {
                   TaskId = reader.GetInt32(reader.GetOrdinal("task_id")),
                   TaskJson = reader.GetString(reader.GetOrdinal("taskJsonDefinition"))
               };
           });
        }

        /// <summary>
        /// Reads the columns of GetCurrentDeviceAlerts, so DateTime keeps its default value here.
        /// </summary>
        internal static List<DeviceAlerts> ConvertDeviceAlerts(IDataReader dr)
        {
            return ConvertData(dr, reader =>
             {
                 return new DeviceAlerts()
                 {
                     DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
                     Alerts = reader.GetInt32(reader.GetOrdinal("alert_flag_value")),
                     Type = (TrackedProperty)reader.GetInt32(reader.GetOrdinal("device_property"))
                 };
             });
        }

        /// <summary>
        /// Each row overwrites deviceAlert, so the result is the last row read, or null when the
        /// reader has no rows. With GetTimeWhenAlertHappened (TOP 1, newest first) that is its
        /// single row. Type is never set.
        /// </summary>
        internal static DeviceAlerts ReadLatestDeviceAlert(IDataReader dr)
        {
            DeviceAlerts deviceAlert = null;

            while (dr.Read())
            {
                deviceAlert = new DeviceAlerts();

                deviceAlert.DeviceId = dr.GetString(dr.GetOrdinal("device_id"));
                deviceAlert.Alerts = dr.GetInt32(dr.GetOrdinal("alert_flag_value"));
                deviceAlert.DateTime = dr.GetDateTime(dr.GetOrdinal("event_track_time"));

            }

            return deviceAlert;
        }

        /// <summary>
        /// Reads an alert column rather than alert_flag_value, the shape that
        /// GetAllAlertNotifications returns.
        /// </summary>
        internal static List<DeviceAlerts> ConvertDeviceAlertsByAlert(IDataReader dr)
        {
            return ConvertData(dr, reader =>
            {
                return new DeviceAlerts
                {
                    DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
                    Alerts = reader.GetInt32(reader.GetOrdinal("alert"))
                };
            });
        }

        #endregion



        #region reader

        /// <summary>
        /// Results keep the reader's row order. An empty reader gives an empty list, never null. An
        /// exception thrown by func escapes and drops the rows already read.
        /// </summary>
        private static List<T> ConvertData<T>(IDataReader dr, Func<IDataReader, T> func)
        {
            List<T> results = new List<T>();

            while (dr.Read())
            {
                var result = func(dr);
                results.Add(result);
            }

            return results;
        }
        #endregion
    }
}
