/*
 * Runs the rule-engine statements for property tracking, trigger settings and alert notifications
 * against the database that Settings selects. The constructor picks a QueryProvider once. Each
 * method then opens its own controller in a using block, builds parameters through
 * DbParamRuleHelper, and expands any IN placeholder through BuildInClauseSql. It runs the
 * provider's SQL and maps rows through RuleConverter. No controller is shared between calls, so a
 * sequence such as TrackPropertyChangedEventData then CreateAlertDetails runs as separate
 * operations.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Rule.Converter;
using VELRITIX.DataAccess.Data.Rule.Helpers;
using VELRITIX.DataAccess.Data.Rule.Model;
using VELRITIX.DataAccess.Data.Rule.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace VELRITIX.DataAccess.Data.Rule
{
    public class RuleDataAccess : BaseDataAccess, IRuleDataAccess
    {
        /// <summary>
        /// Fixed for the lifetime of the instance; every method reads its SQL text from here, so
        /// the dialect cannot change after construction.
        /// </summary>
        private readonly QueryProvider queryProvider;

        public RuleDataAccess()
        {
            // The factory receives the base type and the two dialect providers as type arguments
            // and chooses among them from Settings.
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Returns tasks triggered by a change of devicePropertyId, either through a direct mapping
        /// to deviceId or through one of viewIds.
        /// </summary>
        public List<TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds)
        {
            List<TriggerSettingData> result = null;

            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateDeviceAndPropertyParams(instance, devicePropertyId, deviceId).ToArray();

                // An empty viewIds would leave the IN list with no values. Substituting -1 keeps
                // it non-empty, so the view branch of the UNION only matches a view whose id is
                // -1.
                if (!viewIds.Any())
                {
                    viewIds = new int[] { -1 };
                }
                result = instance.Select(DbParamRuleHelper.BuildInClauseSql(queryProvider.TasksFroPropertyChangedEventByOccurence, "@viewIds", viewIds.ToArray()), parameters, RuleConverter.ConvertTriggerSettingsWithType);
            }

            return result;
        }

        /// <summary>
        /// Inserts the event row and returns its generated event_tracking_id. That is the id
        /// GetPastOneDayEvents and CreateAlertDetails take as their event id.
        /// </summary>
        public int TrackPropertyChangedEventData(TrackedProperty devicePropertyName, string deviceId, string values, long timeStamp)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateEventTrackingParams(instance, devicePropertyName, deviceId, values, timeStamp).ToArray();

                return (int)instance.ExecuteScalar(queryProvider.AddEventTracking, parameters);
            }
        }

        /// <summary>
        /// Sets the stored counter for the task and device to counter; the value written is the
        /// caller's total, not an increment.
        /// </summary>
        public int UpdateOccurenceCount(int taskId, string deviceId, int counter)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateOccurenceUpdateParams(instance, taskId, deviceId, counter).ToArray();

                return (int)instance.ExecuteScalar(queryProvider.UpdateEventOccurence, parameters);
            }
        }

        /// <summary>
        /// Returns the device's events for this property within the day ending at event
        /// eventTackingId.
        /// </summary>
        public List<EventTrackingInfo> GetPastOneDayEvents(TrackedProperty devicePropertyId, string deviceId, int eventTackingId)
        {
            List<EventTrackingInfo> result = null;

            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateEventLookupParams(instance, devicePropertyId, deviceId, eventTackingId).ToArray();

                result = instance.Select(queryProvider.GetPastOneDayEvents, parameters, RuleConverter.ConvertEventTrackings);
            }

            return result;
        }
        public int CreateAlertDetails(int eventTrackingId, int alertFlag)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateAlertDetailsParams(instance, eventTrackingId, alertFlag).ToArray();

                return (int)instance.ExecuteScalar(queryProvider.CreateAlertDetails, parameters);
            }
        }

        /// <summary>
        /// No parameters are needed, since the provider's SQL fixes trigger_settings at 3.
        /// </summary>
        public List<UnresolvedTriggerTasks> GetUnresolvedTriggerTasks()
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return instance.Select(queryProvider.GetUnresolvedTriggerTasks, RuleConverter.ConvertUnresolvedTasks);
            }
        }
        public List<DeviceAlerts> GetDeviceCurrentAlerts(string[] targets)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string query = DbParamRuleHelper.BuildInClauseSql(queryProvider.GetCurrentDeviceAlerts, "@deviceIds", targets);

                return instance.Select(query, RuleConverter.ConvertDeviceAlerts);
            }
        }

        /// <summary>
        /// pass is now plus timeSpan, and the query matches times between pass and now, so timeSpan
        /// has to be negative. For example, -01:00 gives pass = now − 1 h, a window over the last
        /// hour. now is taken in UTC, so the window fits only event times stored in UTC.
        /// </summary>
        public DeviceAlerts GetTimeWhenAlertHanppened(int taskId, string deviceId, TrackedDeviceAlert targetAlert, TimeSpan timeSpan)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                DateTime now = DateTime.UtcNow;
                DateTime pass = now.Add(timeSpan);
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateTaskWindowParams(instance, taskId, deviceId, now, pass, targetAlert).ToArray();

                return instance.Select(queryProvider.GetTimeWhenAlertHappened, parameters, RuleConverter.ReadLatestDeviceAlert);
            }
        }
        /// <summary>
        /// Inserting this row makes GetTimeWhenAlertHanppened skip targetAlert for this task and
        /// device until a RemoveAlertNotifications overload deletes it.
        /// </summary>
        public void AddAlertNotification(int taskId, string deviceId, TrackedDeviceAlert targetAlert)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateAlertNotificationParams(instance, targetAlert, deviceId, taskId);
                instance.ExecuteNonQuery(queryProvider.AddAlertNotification, parameters);
            }
        }

        public List<DeviceAlerts> GetAlertNotifications()
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return instance.Select(queryProvider.GetAllAlertNotifications, RuleConverter.ConvertDeviceAlertsByAlert);
            }
        }

        /// <summary>
        /// Deletes every notification of the device, whatever the alert or task.
        /// </summary>
        public void RemoveAlertNotifications(string deviceId)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateDeviceIdParams(instance, deviceId);
                instance.ExecuteNonQuery(queryProvider.RemoveAlertNotificationsByDevice, parameters);
            }
        }

        public void RemoveAlertNotifications(string deviceId, TrackedDeviceAlert[] alertsResolved)
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamRuleHelper.CreateDeviceIdParams(instance, deviceId);
                string query = DbParamRuleHelper.BuildInClauseSql(queryProvider.RemoveAlertNoficationsByAlert, "@alerts", alertsResolved.Select(d => (int)d).ToArray());
                instance.ExecuteNonQuery(query, parameters);
            }
        }

        /// <summary>
        /// Deletes the notifications of all devices.
        /// </summary>
        public void RemoveAlertNotifications()
        {
            using (var instance = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                instance.ExecuteNonQuery(queryProvider.RemoveAllAlertNotifications);
            }
        }
    }
}
