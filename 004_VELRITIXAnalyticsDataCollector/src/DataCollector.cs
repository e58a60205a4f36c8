/*
 * Acts as the analytics facade over the data-access layer. Most public methods resolve a
 * data-access service from the IoC container on each call and return its result unchanged. The
 * rest do their own work: persistent tasks get their targets parsed from stored JSON, and
 * notification and report summaries are built from per-template lookups. Device-settings counts
 * join an XML property map, read from beside the assembly, with the setting ids edited by stored
 * tasks. That last chain runs GetDeviceSettingsCount through GetSettingProperties, then
 * GetPropertyMapXml, and also through GetAllPersistentTasks. Beyond a lazily resolved logger and a
 * static feature set, no state is kept between calls.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Polling.Models;
using OBROVIK.DataAccess.Data.System.Models;
using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using VELRITIX.Analytics.DataCollector.Models.Enum;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Analytics.DataCollector.Task;
using INotificationDataAccess = VELRITIX.DataAccess.Data.Abstract.INotificationDataAccess;
using TaskGeneralInfoCollector = OBROVIK.DataAccess.Data.Task.Models.TaskGeneralInfoCollector;

namespace VELRITIX.Analytics.DataCollector
{
    /// <summary>
    /// The collectors in the Task namespace reach these methods through
    /// IoC.Instance().Get&lt;IDataCollector&gt;() rather than by constructing this class.
    /// </summary>
    public class DataCollector : IDataCollector
    {
        /// <summary>
        /// The logger is resolved from the container only when log is first read, so constructing
        /// the collector does not touch it.
        /// </summary>
        private readonly Lazy<ILogger<IDataCollector>> lazyLog = IoC.Instance().GetLazy<ILogger<IDataCollector>>();
        private ILogger<IDataCollector> log => this.lazyLog.Value;

        public int GetCountofDevices()
        {
            return IoC.Instance().Get<IDeviceDataAccess>().GetCountofDevices();
        }

        public List<DeviceBaseInfoLight> GetDeviceBaseInfoLight()
        {
            return IoC.Instance().Get<IDeviceDataAccess>().GetDeviceBaseInfoLight();
        }

        public IEnumerable<DeviceContacts> GetAllContacts()
        {
            return IoC.Instance().Get<IAddressBookDataAccess>().GetAllContacts();
        }

        public IEnumerable<DeviceGroups> GetAllGroups()
        {
            return IoC.Instance().Get<IAddressBookDataAccess>().GetAllGroups();
        }

        public List<TaskDeviceCount> GetDeviceCountForTasks()
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetDeviceCountForTasks();
        }

        public List<OperationsCount> GetOperationCountForTasks()
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetOperationCountForTasks();
        }

        /// <summary>
        /// Returns the stored persistent tasks with their Targets filled in from the JSON
        /// definition each task carries.
        /// </summary>
        public List<TaskListResult> GetAllPersistentTasks()
        {
            var persistentTasks = IoC.Instance().Get<ITaskDataAccess>().GetAllPersistentTasks();

            foreach (var task in persistentTasks)
            {
                // JsonDefinitions is parsed as a ScheduleTaskRequest only to copy Targets, and a
                // null Targets becomes an empty list so callers can enumerate it without a check.
                var definitions = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                task.Targets = definitions.Targets != null ? definitions.Targets : new List<OperationTarget>();
            }

            return persistentTasks;
        }

        public long GetScheduledTasksCount()
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetScheduledTasksCount();
        }

        public long GetTriggeredTasksCount()
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetTriggeredTasksCount();
        }

        public IEnumerable<PollingJob> GetPollingJobs()
        {
            return IoC.Instance().Get<IPollingDataAccess>().GetPollingJobs();
        }

        public Dictionary<PollingCategory, int> GetPollingSettings(string deviceId = null)
        {
            return IoC.Instance().Get<IPollingDataAccess>().GetPollingSettings();
        }

        public IEnumerable<HyPASApplication> GetAllHyPASApplications()
        {
            return IoC.Instance().Get<IDeviceDataAccess>().GetAllHyPASApplications();
        }

        public long GetInstalledApplicationCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetInstalledApplicationCount(createdTime);
        }

        public long GetActivatedApplicationCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetActivatedApplicationCount(createdTime);
        }

        public long GetActiavtedAndInstalledCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetActiavtedAndInstalledCount(createdTime);
        }

        public long GetDeactivatedCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetDeactivatedCount(createdTime);
        }

        public long GetTotalCreatedTasksCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetTotalCreatedTasksCount(createdTime);
        }

        public long GetImmediateCreatedTasksTypeCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetImmediateCreatedTasksTypeCount(createdTime);
        }

        public long GetScheduledCreatedTasksTypeCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetScheduledCreatedTasksTypeCount(createdTime);
        }

        public long GetTriggeredCreatedTaskTypeCount(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetTriggeredCreatedTaskTypeCount(createdTime);
        }



        /// <summary>
        /// The return type is the data-access row model brought in by the alias at the top of this
        /// file, not the collector class of the same name in the Task namespace.
        /// </summary>
        public List<TaskGeneralInfoCollector> GetTaskGeneralInfoDataCollector(DateTime? createdTime)
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetTaskGeneralInfoDataCollector(createdTime);
        }

        public List<PollingRelatedTasks> GetPoolingRelatedTasks()
        {
            return IoC.Instance().Get<ITaskDataAccess>().GetPollingRelatedTasks();
        }
        /// <summary>
        /// ToList copies the ratings into a new list, so callers get a materialised List whatever
        /// sequence the data access returns.
        /// </summary>
        public List<DeviceActivityHistory> GetDeviceActivityRatings()
        {
            var results = IoC.Instance().Get<IPollingDataAccess>().GetAllDevicesActivityRatings();
            return results.ToList();
        }

        public IEnumerable<SmartDiscoveryJobInfo> GetSmartDiscoveryJobs(DateTime? createdTime)
        {
            return IoC.Instance().Get<ISmartDiscoveryDataAccess>().GetSmartDiscoveryResults(createdTime);
        }

        /// <summary>
        /// Locates Conf/device-settings-property-map.xml in the directory of the assembly that
        /// holds this class, and returns null when that file does not exist.
        /// </summary>
        private Lazy<XDocument> GetPropertyMapXml()
        {
            try
            {
                var assemblyPath = new FileInfo(typeof(DataCollector).GetTypeInfo().Assembly.Location);
                var path = System.IO.Path.Combine(assemblyPath.Directory.FullName, "Conf", "device-settings-property-map.xml");
                if (!File.Exists(path))
                {
                    return null;
                }

                // The file is parsed only when Value is first read, and ExecutionAndPublication
                // makes concurrent readers share one load, but each call to this method builds a
                // new Lazy and so parses the file again.
                return new Lazy<XDocument>(() => XDocument.Load(path), LazyThreadSafetyMode.ExecutionAndPublication);
            }
            catch (Exception ex)
            {
                // Only failures while building the path are caught here, because a failure in
                // XDocument.Load surfaces later, when the caller reads Value.
                log.LogError("GetPropertyMapXml(): Exception caught: ", ex);
            }

            return null;
        }
        /// <summary>
        /// These names describe the map's layout: the root holds a properties element and an
        /// advanced element, whose children carry an id attribute, and each child of properties
        /// also holds a ui element with a category attribute.
        /// </summary>
        private const string PropertiesElementName = "properties";
        private const string AdvancedPropertiesElementName = "advanced";
        private const string UiElementName = "ui";
        private const string PropertyIdAttributeName = "id";
        private const string UiCategoryAttributeName = "category";

        /// <summary>
        /// Throws a FormatException that names the attribute, the element and the property id when
        /// the attribute is absent, empty or whitespace, so a bad map entry can be located.
        /// </summary>
        private string GetRequiredAttributeValue(XElement element, string attributeName, int propertyId)
        {
            var attr = element.Attribute(attributeName);
            if (attr == null || string.IsNullOrWhiteSpace(attr.Value))
            {
                throw new FormatException(string.Format("'{0}' attribute not found or empty for element <{1}> of property {2}",
                    attributeName, element.Name, propertyId));
            }

            return attr.Value;
        }

        /// <summary>
        /// Returns the property ids from the XML map that belong to the given settings type, in
        /// document order, and throws a FormatException on the first malformed entry.
        /// </summary>
        public IEnumerable<int> GetSettingProperties(DeviceSettingsType settingsType)
        {
            var xml = this.GetPropertyMapXml().Value;
            // ADVANCED reads the advanced list, and every other type reads the properties list and
            // filters it by UI category below.
            var settingsListNode = settingsType != DeviceSettingsType.ADVANCED ?
                xml.Root.Element(PropertiesElementName) :
                xml.Root.Element(AdvancedPropertiesElementName);

            var propertyIds = new List<int>();
            foreach (var propertyNode in settingsListNode.Elements())
            {
                var propertyIdAttribute = propertyNode.Attribute(PropertyIdAttributeName);
                int propertyId;
                // The id must parse as an integer greater than zero, so a missing id, "abc", "0"
                // or "-3" all throw.
                if ((propertyIdAttribute == null) ||
                !int.TryParse(propertyIdAttribute.Value, out propertyId) ||
                propertyId <= 0)
                {
                    throw new FormatException(string.Format("invalid property id '{0}' in propertyMap", propertyIdAttribute?.Value));
                }

                // Entries in the advanced list carry no UI category to check, so every valid id is
                // taken.
                if (settingsType == DeviceSettingsType.ADVANCED)
                {
                    propertyIds.Add(propertyId);
                    continue;
                }

                var ui = propertyNode.Element(UiElementName);
                // Enum.TryParse is called without ignoreCase here, so the category is upper-cased
                // first; "advanced", for example, becomes "ADVANCED" and matches that member,
                // while a name that matches no member throws.
                var uiCategory = GetRequiredAttributeValue(ui, UiCategoryAttributeName, propertyId).ToUpper();
                if (!Enum.TryParse(uiCategory, out DeviceSettingsType category))
                {
                    throw new FormatException($"Invalid UI category: {uiCategory}");
                }

                // Only properties whose UI category equals the requested type are kept, so each id
                // lands in exactly one non-advanced type.
                if (category == settingsType)
                {
                    propertyIds.Add(propertyId);
                }
            }
            return propertyIds;
        }

        public IEnumerable<User> GetAllSystemUsers()
        {
            return IoC.Instance().Get<IUsersDataAccess>().Get();
        }

        public SystemInformation GetSystemInformation()
        {
            return IoC.Instance().Get<ISystemDataAccess>().GetSystemInformation();
        }

        public MsteInformation GetMsteInfo()
        {
            return new MsteInformation
            {
                DownloadedCount = IoC.Instance().Get<IMsteDataAccess>().GetDownloadCount()
            };
        }

        public MapViewInformation GetMapViewInfo()
        {
            var mapViewDataAccess = IoC.Instance().Get<IMapViewDataAccess>();
            return new MapViewInformation
            {
                NumberOfUserWhoUseMap = mapViewDataAccess.GetAmountOfActivaUsers(),
                NumberOfMaps = mapViewDataAccess.GetAmountOfMaps(),
                NumberOfDevicesInTheMaps = mapViewDataAccess.GetAmountOfDevicesOnTheMaps()
            };
        }

        /// <summary>
        /// Builds a notification summary: how many templates users created, notification counts per
        /// kind, and which trigger events the templates use, with alert ids for the Alert event.
        /// </summary>
        public NotificationsInformation GetNotificationInformation()
        {
            var templateAccess = IoC.Instance().Get<IDeviceNotificationTemplateDataAccess>();
            var notificationAccess = IoC.Instance().Get<INotificationDataAccess>();
            var information = new NotificationsInformation();

            var templatesList = templateAccess.GetTemplates();

            // Predefined templates are excluded, so this counts only templates created beyond the
            // built-in set.
            information.CreatedTemplatesCount = templatesList.Where(template => !template.IsPredefined).Count();
            information.TriggerEventAndAlertType = new Dictionary<TriggerEventType, List<int>>();
            information.NotificationTypesCreated = new Dictionary<Models.Enum.NotificationType, int>();
            // The three counts are fetched in one call and stored under the Device, System and
            // User keys.
            var notificationListCount = notificationAccess.GetNotificationsCounts();
            information.NotificationTypesCreated.Add(Models.Enum.NotificationType.Device, notificationListCount.Device);
            information.NotificationTypesCreated.Add(Models.Enum.NotificationType.System, notificationListCount.System);
            information.NotificationTypesCreated.Add(Models.Enum.NotificationType.User, notificationListCount.User);


            // Each template is loaded in full by id, because only the full template carries its
            // tasks and their triggers.
            foreach (var template in templatesList)
            {
                var notificationTemplate = templateAccess.GetTemplate(template.Id);

                // adding Alert And Event used in notifications 
                if (!information.TriggerEventAndAlertType
                    .ContainsKey(notificationTemplate.Tasks.First().Trigger.TriggerEvent))
                {
                    // An event is recorded only from the first template that uses it, judged by
                    // that template's first task. Alert keeps the trigger values of all that
                    // template's tasks as integers, while other events get an empty list.
                    if (notificationTemplate.Tasks.First().Trigger.TriggerEvent != TriggerEventType.Alert)
                    {
                        information.TriggerEventAndAlertType.Add(
                        notificationTemplate.Tasks.First().Trigger.TriggerEvent,
                        new List<int>());
                    }
                    else
                    {
                        // If the first Alert template has tasks with trigger values 3 and 7, the
                        // entry becomes Alert → [3, 7], and later Alert templates add nothing.
                        information
                        .TriggerEventAndAlertType
                        .Add(
                            notificationTemplate.Tasks.First().Trigger.TriggerEvent,
                            notificationTemplate.Tasks.Select(val => Convert.ToInt32(val.Trigger.TriggerValue)).ToList());
                    }

                }
            }
            return information;
        }

        /// <summary>
        /// The static initializer resolves the feature set once, when the type is first used, so
        /// the container must already be configured by then, and every instance shares the value.
        /// </summary>
        private readonly static FeatureSet _featureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet;

        /// <summary>
        /// Resolves the view definition under the shared feature set, then asks device data access
        /// which device ids that view selects.
        /// </summary>
        public List<string> GetDeviceIdsForView(int viewId)
        {
            var viewModel = IoC.Instance().Get<IViewDataAccess>().GetView(viewId, _featureSet);
            return IoC.Instance().Get<IDeviceDataAccess>()
                        .GetDeviceIdsForView(viewModel).ToList();
        }

        /// <summary>
        /// Builds a report summary: the total generated-report count, plus one file format and one
        /// template type per stored template that still loads.
        /// </summary>
        public ReportNotification GetReportInformation()
        {
            var reportDataAccess = IoC.Instance().Get<IReportsDataAccess>();
            var information = new ReportNotification()
            {
                FileFormatSelected = new List<ReportFileFormat>(),
                SelectedTemplates = new List<ReportTemplateType>()
            };
            information.ReportGeneratedCount = reportDataAccess.GetReportsCount();
            var templateNames = reportDataAccess.GetAllTemplates();

            // When no templates are returned, the summary keeps its count and two empty lists.
            if (templateNames == null)
                return information;

            foreach (ReportTemplateRow template in templateNames)
            {
                ReportTemplate row = reportDataAccess.GetTemplate(template.Id);
                // Both values are added together, so FileFormatSelected and SelectedTemplates stay
                // parallel by index, and templates that fail to load are skipped in both.
                if (row != null)
                {
                    information.FileFormatSelected.Add(row.FileFormat);
                    information.SelectedTemplates.Add(row.ReportTemplateType);
                }
            }
            return information;
        }

        /// <summary>
        /// Counts the edit-device-settings tasks that change at least one setting of the given
        /// type. For example, if the type covers ids {10, 20}, task A sets {10, 30} and task B sets
        /// {30}, then only A counts and the result is 1.
        /// </summary>
        public long GetDeviceSettingsCount(DeviceSettingsType settingsType)
        {
            var settingProperties = this.GetSettingProperties(settingsType);
            // The Where is deferred but runs over the single list GetAllPersistentTasks returned,
            // so both loops below see the same tasks.
            var tasks = this.GetAllPersistentTasks()
                .Where(task => task.TaskType == OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.EditDeviceSettingsTask);

            var deviceSettingIds = new List<int>();
            foreach (var task in tasks)
            {                
                var taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                // A definition that deserialises to null is skipped in both passes.
                if (taskDefinition == null)
                {
                    continue;
                }

                var operation = taskDefinition.Operations.FirstOrDefault(op => op.Type == OperationType.DeviceSettingsJobs);
                var deviceSettngsInformation = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(operation.Parameters);
                if (deviceSettngsInformation != null)
                {
                    // Except keeps the collected ids distinct across tasks, so a setting edited by
                    // several tasks appears once.
                    deviceSettingIds.AddRange(deviceSettngsInformation.Values.Keys.Except(deviceSettingIds));
                }
            }

            // Reduces the collected ids to those that belong to the requested settings type.
            var settingsIds = settingProperties.Intersect(deviceSettingIds);
            var count = 0;
            foreach (var task in tasks)
            {                
                var taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                if (taskDefinition == null)
                {
                    continue;
                }

                var operation = taskDefinition.Operations.FirstOrDefault(op => op.Type == OperationType.DeviceSettingsJobs);
                var deviceSettngsInformation = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(operation.Parameters);
                // Each task adds at most one, however many matching settings it edits.
                if (deviceSettngsInformation != null && deviceSettngsInformation.Values.Keys.Intersect(settingsIds).Any())
                {
                    count++;
                };
            }
            return count;
        }
    }
}
