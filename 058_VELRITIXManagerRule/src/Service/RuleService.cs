/*
 * Checks scheduled alert-trigger tasks against the alert bits devices currently report, and
 * forwards property-change events to their handlers. A task fires once a target alert has lasted
 * at least the trigger's duration, which is counted in seconds. Each firing is recorded as a sent
 * notification, and the task is run through the task manager client. After every task has been
 * checked, notifications whose alerts have cleared on the device are deleted. The static
 * constructor schedules the rule job through the IoC container when the type is first used, so
 * IRuleScheduler must be registered before then.
 */
#pragma warning disable 	SA1600, SA1601

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers;
using VELRITIX.Manager.Rule.Scheduler.Abstract;
using VELRITIX.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.Service;

using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using DeviceAlerts = VELRITIX.DataAccess.Data.Rule.Model.DeviceAlerts;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.Manager.Rule.Service
{
    /// <summary>
    /// Implements IRuleService on top of rule data access, the registry client and the task manager
    /// client resolved from IoC; most members log with the device id hashed, then delegate to data
    /// access.
    /// </summary>
    public class RuleService : IRuleService
    {
        /// <summary>
        /// Device ids are passed through LogProtector.Hash before they reach this logger.
        /// </summary>
        private readonly ILogger<IRuleService> _logger;
        /// <summary>
        /// Every read and write of tracking, trigger, alert and notification records goes through
        /// this data access.
        /// </summary>
        private readonly IRuleDataAccess _dataAccess;
        /// <summary>
        /// Used only to find the device repository endpoint when a task targets a device group.
        /// </summary>
        private readonly IRegistryClient _registryClient;
        private readonly IRuleScheduler _scheduler;

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleService"/> class.
        /// Constructor
        /// </summary>
        /// <param name="logger">logger</param>
        /// <param name="taskDataAccess">Task DataAccess</param>
        /// <param name="registryClient">Registry Client</param>
        public RuleService(ILogger<IRuleService> logger, IRuleDataAccess taskDataAccess, IRegistryClient registryClient, IRuleScheduler scheduler)
        {
            // All four dependencies are required, and a null one fails construction immediately
            // with ArgumentNullException.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            if (taskDataAccess == null)
            {
                throw new ArgumentNullException("taskDataAccess");
            }

            if (registryClient == null)
            {
                throw new ArgumentNullException("registryClient");
            }

            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }

            _logger = logger;
            _dataAccess = taskDataAccess;
            _registryClient = registryClient;
            _scheduler = scheduler;
        }

        /// <summary>
        /// Runs once per process, before the first instance or static member is used; if resolving
        /// or scheduling throws, the type becomes unusable and later use raises
        /// TypeInitializationException.
        /// </summary>
        static RuleService()
        {
            var scheduler = IoC.Instance().Get<IRuleScheduler>();
            scheduler.ScheduleRuleJob();
        }

        /// <inheritdoc/>
        public int TrackPropertyChangedEventData(TrackedProperty devicePropertyName, string deviceId, string values, long timeStamp)
        {
            _logger.LogDebug($"Inserts the event data in tracking table where device id = {LogProtector.Hash(deviceId)} and property = {devicePropertyName}");
            // Returns whatever integer the data access reports for the inserted tracking row.
            return _dataAccess.TrackPropertyChangedEventData(devicePropertyName, deviceId, values, timeStamp);
        }

        /// <inheritdoc/>
        public void NotifyPropertyChangeEvent(PropertyChangedInfo model, PropertyChangedEventHandler handler, string deviceId)
        {
            _logger.LogDebug($"Executes the Property changed event for device id = {LogProtector.Hash(deviceId)}");
            // Copies the event fields and adds the device id, because PropertyChangedInfo carries
            // no device.
            var propchangedmodel = new PropertyChangedModel
            {
                DeviceId = deviceId,
                Property = model.Property,
                NewValue = model.NewValue,
                OldValue = model.OldValue,
                Timestamp = model.Timestamp
            };
            // Passes this service to the handler so it can call back into the tracking and trigger
            // methods.
            handler.HandleEvent(propchangedmodel, this);
        }

        /// <inheritdoc/>
        public void NotifyAccountCounterPropertyChangedEvent(PropertyChangedInfo model, AccountCounterChangedEventHandler handler, string deviceId, string accountId, 
            string accountName, IEnumerable<string> accountCounterNames, IEnumerable<string> accountCounterValues, IEnumerable<string> accountCounterLimits, IEnumerable<string> accountCounterStatus)
        {
            _logger.LogDebug($"NotifyAccountCounterPropertyChangedEvent(): Executes the account counter Property changed event for device id = {LogProtector.Hash(deviceId)}");

            var propertyChangedModel = new PropertyChangedModel
            {
                DeviceId = deviceId,
                Property = model.Property,
                NewValue = model.NewValue,
                OldValue = model.OldValue,
                Timestamp = model.Timestamp
            };
            // Same as NotifyPropertyChangeEvent, except that the account identity and the parallel
            // counter name, value, limit and status sequences are passed through untouched.
            handler.HandleEvent(propertyChangedModel, this, accountId, accountName, 
                accountCounterNames, accountCounterValues, accountCounterLimits, accountCounterStatus);
        }

        /// <inheritdoc/>
        public List<VELRITIX.DataAccess.Data.Rule.Model.EventTrackingInfo> GetPastOneDayEvents(TrackedProperty devicePropertyId, string deviceId, int eventTackingId)
        {
            _logger.LogDebug($"Get the history from one day ago by event type = {devicePropertyId}, device id = {LogProtector.Hash(deviceId)}");
            return _dataAccess.GetPastOneDayEvents(devicePropertyId, deviceId, eventTackingId);
        }

        /// <inheritdoc/>
        public int CreateAlertDetails(int eventTrackingId, int alertFlag)
        {
            _logger.LogDebug($"Creates the Alert Details");

            return _dataAccess.CreateAlertDetails(eventTrackingId, alertFlag);
        }

        /// <inheritdoc/>
        public List<VELRITIX.DataAccess.Data.Rule.Model.TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds)
        {
            _logger.LogDebug($"Gets the Triggered tasks info for Property changed event for device = {LogProtector.Hash(deviceId)}");
            _logger.LogDebug($"The property id used= {devicePropertyId}");
            // Count() enumerates viewIds once just for logging, before the same sequence is passed
            // on.
            _logger.LogDebug($"The count of viewIds fetced for device={viewIds.Count()}");
            return _dataAccess.GetTriggerSettingForPropertyChangedEvent(devicePropertyId, deviceId, viewIds);
        }

        /// <summary>
        /// Loads unresolved trigger tasks and runs each one in turn, awaiting each execution before
        /// the next task is read. Once all tasks are done, it prunes notifications for alerts that
        /// have cleared.
        /// </summary>
        public async Task CheckUnresolvedAlertInXHrsDys()
        {
            _logger.LogDebug($"{this} CheckUnresolvedAlertInXHrsDys()");
            var tasks = _dataAccess.GetUnresolvedTriggerTasks();

            foreach (var t in tasks)
            {
                _logger.LogDebug($"{this} CheckUnresolvedAlertInXHrsDys() for task id = {t.TaskId}");
                var tk = JsonConvert.DeserializeObject<ScheduleTaskRequest>(t.TaskJson);

                // A task without targets or a trigger definition cannot be evaluated, so it is
                // skipped.
                if (tk.Targets == null || tk.TriggerDefinition == null)
                {
                    continue;
                }

                List<DeviceAlerts> values = null;

                // check if group id or device ids
                if (tk.Targets.Any(target => target.TargetType == TargetType.DeviceGroup))
                {
                    // When any target is a device group, the first target's value is used as the
                    // view id, and its member devices are fetched with a blocking HTTP call.
                    var targetDeviceIds = GetViewDevices(tk.Targets.First().Target).ToArray();

                    // An empty view leaves nothing to check, so the task is skipped.
                    if (targetDeviceIds.Count() <= 0)
                    {
                        continue;
                    }

                    values = GetDeviceCurrentAlerts(targetDeviceIds);
                }
                else if (tk.Targets.All(target => target.TargetType == TargetType.Device))
                {
                    // When every target is a single device, the target values are used directly as
                    // device ids.
                    values = GetDeviceCurrentAlerts(tk.Targets.Select(target => target.Target).ToArray());
                }
                else
                {
                    // A target list that mixes types without a device group is skipped.
                    continue;
                }

                var alertsHappened = new List<string>();
                // Enum.Parse turns the trigger value into flags; a comma-separated list of names
                // gives a combined value, and an unknown name throws.
                var targetAlerts = (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), tk.TriggerDefinition.TriggerValue);
                var time = tk.TriggerDefinition.TriggerParams.time;
                // One timestamp is taken per task, so every device in that task is measured
                // against the same moment.
                var now = DateTime.UtcNow;

                foreach (var item in values)
                {
                    // check whether the device has any of the target alerts
                    if ((item.Alerts & (int)targetAlerts) != 0)
                    {
                        _logger.LogDebug($"{this} CheckUnresolvedAlertInXHrsDys(): Matched alert happened on device = {LogProtector.Hash(item.DeviceId)}. Target alerts = {targetAlerts}, device alerts = {item.Alerts}");

                        // Get the target alerts present on the device
                        var unsent = targetAlerts & (TrackedDeviceAlert)item.Alerts;

                        // "unsent" may be multiple alert combinations
                        foreach (var a in GetIndividualAlertsList(unsent))
                        {
                            // Get when this alert happened on the device
                            var alertDetails = _dataAccess.GetTimeWhenAlertHanppened(t.TaskId, item.DeviceId, a, new TimeSpan(-1, 0, 0, 0));

                            // A null result means no start time is recorded for this alert, and no
                            // notification is considered for it.
                            if (alertDetails != null)
                            {
                                // Only alerts have persisted longer than trigger duration, may need send notification
                                var earlier = now - alertDetails.DateTime;
                                // The duration is compared in seconds: with time.time = 3600 and
                                // an alert that started 5400 seconds ago, 5400 >= 3600, so the
                                // task triggers for this device.
                                if (earlier.TotalSeconds >= time.time)
                                {
                                    _logger.LogDebug($"{this} CheckUnresolvedAlertInXHrsDys(): Trigger task = {t.TaskId} on device = {LogProtector.Hash(item.DeviceId)} due to alert = {a}");

                                    // maybe multiple device alerts on the same device, put it there, will fetch it again out of the loop
                                    alertsHappened.Add(item.DeviceId);

                                    // Recording the sent notification is what lets
                                    // RemoveSolvedAlertNotification later compare sent alerts with
                                    // current ones.
                                    _dataAccess.AddAlertNotification(t.TaskId, item.DeviceId, a);
                                }
                            }
                        }
                    }
                }

                // When no device qualified, the task is not executed; otherwise it runs with one
                // Device target per entry collected above.
                if (alertsHappened.Count == 0 || alertsHappened.Count == 0)
                {
                    continue;
                }

                // start to trigger these tasks
                await IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(t.TaskId, alertsHappened.Select(device => new OperationTarget { Target = device, TargetType = TargetType.Device }).ToList());
            } // end of for each task

            // remove sent alerts notification if they have been resolved
            RemoveSolvedAlertNotification();
        }

        /// <summary>
        /// Builds a new TriggerConfiguration on every call and returns its map from event type to
        /// the tracked properties that can trigger it.
        /// </summary>
        public IDictionary<TriggerEventType, IList<TrackedProperty>> GetDevicePropertyForTrigger()
        {
            var triggerconfig = new TriggerConfiguration();
            return triggerconfig.DevicePropertyOnEventType;
        }

        private List<DeviceAlerts> GetDeviceCurrentAlerts(string[] deviceIds)
        {
            // Groups the raw alert rows by device, XOR-folds the alert bits within each of the two
            // status types, then ORs the two results. For example, DEVICESTATUS rows 1 and 4 fold
            // to 5, a SOROSTATUS row 2 folds to 2, and 5 | 2 gives 7. Rows of any other type are
            // ignored.
            return _dataAccess.GetDeviceCurrentAlerts(deviceIds)
                .GroupBy(p => p.DeviceId, p => p)
                .Select(p => new
                {
                    DeviceId = p.Key,
                    StatusAlerts = p.Where(v => v.Type == TrackedProperty.SOROSTATUS).Aggregate(0, (i, v) => i ^ v.Alerts),
                    Alerts = p.Where(v => v.Type == TrackedProperty.DEVICESTATUS).Aggregate(0, (i, v) => i ^ v.Alerts)
                })
                .Select(p => new DeviceAlerts { DeviceId = p.DeviceId, Alerts = p.StatusAlerts | p.Alerts }).ToList();
        }

        private IEnumerable<string> GetViewDevices(string viewId)
        {
            // Looks up the device repository endpoint, then GETs its devices route with viewId as
            // a query parameter; both calls block on .Result.
            IEnumerable<DeviceRow> devicesInView = PostHelper.GetRequestParams<IEnumerable<DeviceRow>>(
                DeviceRoutes.DeviceRouteHelper(_registryClient.GetService(ServiceName.DeviceRepositoryManager).Result.ServiceEndpoint.ToString(), "devices"),
                            new Dictionary<string, string>
                            {
                                { "viewId", viewId }
                            }).Result;

            // Only the device ids are kept; the returned sequence is lazy over the fetched rows.
            return devicesInView.Select(p => p.DeviceId);
        }

        private IEnumerable<TrackedDeviceAlert> GetIndividualAlertsList(TrackedDeviceAlert input)
        {
            // Splits a combined flag value into its members, in the order Enum.GetValues returns
            // them: a value built from two members yields those two.
            foreach (var item in Enum.GetValues(input.GetType()))
            {
                if (input.HasFlag((Enum)item))
                {
                    yield return (TrackedDeviceAlert)item;
                }
            }
        }

        private void RemoveSolvedAlertNotification()
        {
            // get the current history sent records
            _logger.LogDebug($"{this} RemoveSolvedAlertNotification enter");
            // Each record is one alert previously sent for a device.
            var historyAlerts = _dataAccess.GetAlertNotifications();

            // No notifications were ever sent, so there is nothing to prune and current alerts are
            // not fetched.
            if (historyAlerts.Count() == 0)
            {
                _logger.LogDebug($"{this} RemoveSolvedAlertNotification:  No alert notifications have been sent before");
                return;
            }

            // notified device list
            var devices = historyAlerts.GroupBy(s => s.DeviceId).Select(s => new DeviceAlerts
            {
                DeviceId = s.Key,
                Alerts = s.Aggregate(0, (t, u) => t | u.Alerts)
            }).ToList();

            // Current alerts are fetched only for devices that have been notified.
            var values = GetDeviceCurrentAlerts(historyAlerts.Select(t => t.DeviceId).Distinct().ToArray());

            // When no notified device reports alert rows any more, every stored notification is
            // removed at once.
            if (values.Count() == 0)
            {
                _logger.LogDebug($"{this} RemoveSolvedAlertNotification:  No alert currently happpenning");
                _dataAccess.RemoveAlertNotifications();
                return;
            }

            // Each device entry holds the OR of every alert already sent for it.
            foreach (var d in devices)
            {
                var alerts = GetIndividualAlertsList((TrackedDeviceAlert)d.Alerts).ToArray();

                // A device with no current alert row has cleared everything, so all its
                // notifications are removed.
                if (!values.Where(p => p.DeviceId == d.DeviceId).Any())
                {
                    _logger.LogDebug($"{this} RemoveSolvedAlertNotification:  No alert on device id = {LogProtector.Hash(d.DeviceId)}, remove its alert notification");
                    _dataAccess.RemoveAlertNotifications(d.DeviceId);
                }
                else
                {
                    var currentAlerts = GetIndividualAlertsList((TrackedDeviceAlert)values.First(p => p.DeviceId == d.DeviceId).Alerts).ToArray();
                    // Resolved alerts are those sent but no longer present: sent {A, B} with
                    // current {B} leaves {A}, so only A is removed.
                    var resolved = alerts.Except(currentAlerts).ToArray();

                    _logger.LogDebug($"{this} RemoveSolvedAlertNotification: Device = {LogProtector.Hash(d.DeviceId)}, current alerts = {currentAlerts}, sent alerts = {alerts}, resolved = {resolved}");

                    // Only the alerts that have cleared are removed; notifications for alerts
                    // still active stay, which stops the task from being triggered again for them.
                    if (resolved != null && resolved.Count() != 0)
                    {
                        // remove resolved alert notification
                        _logger.LogDebug($"{this} RemoveSolvedAlertNotification:  Remove alert notification, device = {LogProtector.Hash(d.DeviceId)}, alerts = {resolved}");
                        _dataAccess.RemoveAlertNotifications(d.DeviceId, resolved);
                    }
                }
            }
        }
    }
}
#pragma warning restore		1591
