/*
 * Builds an AutomaticConfigurationTemplate for a scheduled task. The stored task JSON is read into
 * a ScheduleTaskRequest, and each configuration section that is present asks its own service for
 * the operations it contributes. GenerateOperations loads the task by id and passes the request to
 * Generate. Generate checks the sections in a fixed order and appends each result to the
 * template's Operations, except the task-definition section, whose result goes to TaskDefinition.
 * Every section helper looks up its service endpoint in the service registry on each call, builds
 * an "operations" route and hands it, with the section's data, to a Generate overload.
 */
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.Communication.Routes;
using OBROVIK.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.TaskManager;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device.Enum;
using VELRITIX.Utility.DomainModel.Location;
using VELRITIX.Utility.DomainModel.ReBoot;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using VELRITIX.Utility.DomainModel.Update;
using VELRITIX.Utility.Logger.DockerLogger;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.SynchronizeMaintenance.Service.Abstract;
using OBROVIK.Utility.Common.DomainModel.UserInterface;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Mail;
using OBROVIK.Utility.DomainModel.Script.Enums;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Settings;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Common;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Logger.Abstract;
using Newtonsoft.Json;
using Quartz.Impl.Matchers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    public partial class AutomaticConfigurationService : IAutomaticConfigurationService
    {
        #region [Helper]
       
        /// <summary>
        /// Returns null for a task whose status is NOT_CHANGED, so callers must handle a null
        /// template. The status is checked before the JSON, so an unchanged task with empty JSON
        /// returns null instead of throwing. A changed task with null or empty JsonDefinitions
        /// throws ArgumentNullException.
        /// </summary>
        public async Task<AutomaticConfigurationTemplate> GenerateOperations(int taskId)
        {
            //Get task from Database
          var task = IoC.Instance().Get<ITaskDataAccess>().GetTaskByTaskId(taskId);
            if(task.StatusId == (int)StatusType.NOT_CHANGED)
                return null;

            if (string.IsNullOrEmpty(task.JsonDefinitions))
                throw new ArgumentNullException("TaskJson");

            //Get content by type from task
            var scheduleTaskRequest = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            var value = await Generate(scheduleTaskRequest);
            return value;
        }

        #endregion

        #region [GenerateOperations]

        /// <summary>
        /// Always returns a template, even when no section matches, in which case Operations stays
        /// empty. Every check reads scheduleTaskRequest.TaskDefinition without a null guard, so the
        /// request must carry one. The order of the checks below sets the order of the operations
        /// in the list.
        /// </summary>
        public async Task<AutomaticConfigurationTemplate> Generate(ScheduleTaskRequest scheduleTaskRequest)
        {
            var value = new AutomaticConfigurationTemplate();
           
            // Runs only when the section has a CommandType. The device settings may be null here
            // through ?., and TaskDefinition replaces a null with an empty instance.
            if(scheduleTaskRequest.TaskDefinition.TaskDefinitionConfigurationInfo!= null && scheduleTaskRequest.TaskDefinition.TaskDefinitionConfigurationInfo.CommandType != null)
            {
                
                // Stored in TaskDefinition, not in Operations, so these operations stay apart from
                // the section operations below.
                value.TaskDefinition = await TaskDefinition((TaskDefinitionConfigurationInfo)scheduleTaskRequest.TaskDefinition.TaskDefinitionConfigurationInfo, (DeviceSettingsConfigurationInfo)scheduleTaskRequest.DeviceSettings?.DeviceSettingsConfigurationInfo);
            }

            // An update section without an UpdateType is skipped entirely.
            if (scheduleTaskRequest.TaskDefinition.UpdateConfigurationInfo != null && scheduleTaskRequest.TaskDefinition.UpdateConfigurationInfo.UpdateType != null)
            {
                var enumerable = await Update((UpdateConfigurationInfo)scheduleTaskRequest.TaskDefinition.UpdateConfigurationInfo);
                value.Operations.AddRange(enumerable);
            }

            // Reboot needs only a non-null section, with no inner field checked.
            if (scheduleTaskRequest.TaskDefinition.ReBootConfigurationInfo != null)
            {
                var enumerable = await Reboot((ReBootConfigurationInfo)scheduleTaskRequest.TaskDefinition.ReBootConfigurationInfo);
                value.Operations.AddRange(enumerable);
            }

            // Device settings need a DeviceType to run here. When a task definition is also
            // present and the settings have a Key, settings operations are generated inside
            // TaskDefinition as well as here.
            if (scheduleTaskRequest.DeviceSettings != null && scheduleTaskRequest.DeviceSettings.DeviceSettingsConfigurationInfo != null && scheduleTaskRequest.DeviceSettings.DeviceSettingsConfigurationInfo.DeviceType != null)
            {
                var enumerable = await DeviceSettings((DeviceSettingsConfigurationInfo)scheduleTaskRequest.DeviceSettings.DeviceSettingsConfigurationInfo,scheduleTaskRequest.DeviceSettings.Delay, scheduleTaskRequest.DeviceSettings.NetworkType);
                value.Operations.AddRange(enumerable);
            }

            // Individual address-book operations are added before the shared address-book ones.
            // Both need a DatasetFilter.
            if (scheduleTaskRequest.TaskDefinition.AddressBookIndividualConfigurationInfo != null && scheduleTaskRequest.TaskDefinition.AddressBookIndividualConfigurationInfo.DatasetFilter != null)
            {
                var enumerable = await AddressBookIndividual((AddressBookIndividualConfigurationInfo)scheduleTaskRequest.TaskDefinition.AddressBookIndividualConfigurationInfo);
                value.Operations.AddRange(enumerable);
            }

            if (scheduleTaskRequest.TaskDefinition.AddressBookConfigurationInfo != null && scheduleTaskRequest.TaskDefinition.AddressBookConfigurationInfo.DatasetFilter != null)
            {
                var enumerable = await AddressBook((AddressBookConfigurationInfo)scheduleTaskRequest.TaskDefinition.AddressBookConfigurationInfo);
                value.Operations.AddRange(enumerable);
            }


            // Cloud access and certificate sections, like reboot, are used whenever they are
            // non-null.
            if (scheduleTaskRequest.TaskDefinition.CloudAccessConfigurationInfo != null)
            {
                var enumerable = await CloudAccess((CloudAccessInfo)scheduleTaskRequest.TaskDefinition.CloudAccessConfigurationInfo);
                value.Operations.AddRange(enumerable);
            }

            if (scheduleTaskRequest.TaskDefinition.CertificateConfigurationInfo != null)
            {
                var enumerable = await Certificate((CertificateConfigurationInfo)scheduleTaskRequest.TaskDefinition.CertificateConfigurationInfo);
                value.Operations.AddRange(enumerable);
            }

            //Skal returnere et klart json object til client i form af AutomaticConfigurationTemplate
            return value;
        }

        #endregion

        #region [get data from systems api]

        /// <summary>
        /// Looks up the device service endpoint, builds the "devices/operations" route with the id
        /// as text, and awaits the GET for a DeviceDetail.
        /// </summary>
        public async Task<DeviceDetail> GetDevice(int deviceId)
        {
            var url = PostHelper.GetRequest<DeviceDetail>(DeviceRoutes.DeviceRouteHelper(await Device(), "devices/operations", deviceId.ToString()));

            return await url;
        }


        /// <summary>
        /// Passes contactId as text to the route helper with a template that contains a
        /// "{deviceId}" segment, then awaits the GET.
        /// </summary>
        public async Task<AddressBook> GetAddressBook(int contactId)
        {
            var url = await PostHelper.GetRequest<AddressBook>(AddressBookRoutes.AddressBookRouteHelper(await AddressBookService(), "address-book/devices/{deviceId}", contactId.ToString()));

            return url;
        }

        #endregion

        #region [Generate task from keys]

       /// <summary>
       /// Each call resolves the address-book endpoint again, because nothing is cached between
       /// calls.
       /// </summary>
       private async Task<IEnumerable<Operation>> AddressBook(AddressBookConfigurationInfo addressBookConfigurationInfo)
        {
            var routeHelper = AddressBookRoutes.AddressBookRouteHelper(await AddressBookService(), "operations");
            var operations = await Generate(routeHelper, addressBookConfigurationInfo);
            
            return operations;
        }
        private async Task<IEnumerable<Operation>> AddressBookIndividual(AddressBookIndividualConfigurationInfo addressBookConfigurationInfo)
        {
            var routeHelper = AddressBookIndividualRoutes.AddressBookIndividualRouteHelper(await AddressBookIndividualService(), "operations");
            var operations = await Generate(routeHelper, addressBookConfigurationInfo);

            return operations;
        }

        /// <summary>
        /// Unlike the other sections, this one forwards the delay, the network type and a
        /// CommandType selector.
        /// </summary>
        private async Task<IEnumerable<Operation>> DeviceSettings(DeviceSettingsConfigurationInfo deviceSettingsConfigurationInfo, int? delay, string networkType)
        {
            var routeHelper = DeviceSettingsRoutes.DeviceSettingRouteHelper(await DeviceSettingsService(), "settings/operations");
            var operations = await Generate(routeHelper, deviceSettingsConfigurationInfo, delay, networkType, e => e.CommandType);

            return operations;
        }
        private async Task<IEnumerable<Operation>> Reboot(ReBootConfigurationInfo reBootConfigurationInfo)
        {
            var routeHelper = ReBootRoutes.RestartRouteHelper(await Restart(), "operations");
            var operations = await Generate(routeHelper, reBootConfigurationInfo);
            return operations;
        }

        /// <summary>
        /// A null settings object becomes an empty instance, so the Key checks below see an empty
        /// Key and generate no settings operations.
        /// </summary>
        private async Task<IEnumerable<Operation>> TaskDefinition(TaskDefinitionConfigurationInfo taskDefinitionConfigurationInfo, DeviceSettingsConfigurationInfo deviceSettingsConfigurationInfo)
        {
            if(deviceSettingsConfigurationInfo == null)
                 deviceSettingsConfigurationInfo = new DeviceSettingsConfigurationInfo();

            var restartType = RestartTypeSelection(taskDefinitionConfigurationInfo, deviceSettingsConfigurationInfo);
            // && binds tighter than ||, so restart is turned off when the restart type is SERVICE
            // and either the Key is set or the command is ICONSOLE. For example, an AMT device
            // with a Key gets Restart=false. A THINCLIENT device maps to DEVICE and keeps its
            // Restart value.
            if(! string.IsNullOrEmpty(deviceSettingsConfigurationInfo.Key) && restartType == RestartType.SERVICE || restartType == RestartType.SERVICE && taskDefinitionConfigurationInfo.CommandType == ServiceTask.ServiceTaskType.ICONSOLE.ToString())
            { 
                // Changes the settings instance passed in, before its operations are generated
                // below.
                deviceSettingsConfigurationInfo.Restart = false;
            }

            var value = new List<Operation>();
            var routeHelper = TaskDefinitionRoutes.TaskDefinitionRouteHelper(await TaskService(), "operations");
            // Task-definition operations come first, then the settings operations. Null is passed
            // for both delay and network type.
            value.AddRange(await Generate(routeHelper, taskDefinitionConfigurationInfo, null, null, e => e.CommandType));

            if (!string.IsNullOrEmpty(deviceSettingsConfigurationInfo.Key))
            {
                var routeHelperDeviceSetting = DeviceSettingsRoutes.DeviceSettingRouteHelper(await DeviceSettingsService(), "settings/operations");
                value.AddRange(await Generate(routeHelperDeviceSetting, deviceSettingsConfigurationInfo, null, null, e => e.CommandType));
            }
            return value;
        }

        /// <summary>
        /// The checks run in order, so an ICONSOLE command gives SERVICE whatever the device type
        /// is. Otherwise AMT gives SERVICE, CLOUDMANAGER or THINCLIENT gives DEVICE, and any other
        /// device type gives null.
        /// </summary>
        private static RestartType? RestartTypeSelection(TaskDefinitionConfigurationInfo taskDefinitionConfigurationInfo, DeviceSettingsConfigurationInfo deviceSettingsConfigurationInfo)
        {
            if (taskDefinitionConfigurationInfo.CommandType == ServiceTask.ServiceTaskType.ICONSOLE.ToString())
                return RestartType.SERVICE;
            else if (deviceSettingsConfigurationInfo.DeviceType == DeviceType.AMT)
                return RestartType.SERVICE;
            else if (deviceSettingsConfigurationInfo.DeviceType == DeviceType.CLOUDMANAGER || deviceSettingsConfigurationInfo.DeviceType == DeviceType.THINCLIENT)
                return RestartType.DEVICE;

            return null;
        }

        private async Task<IEnumerable<Operation>> Update(UpdateConfigurationInfo updateConfigurationInfo)
        {
            var routeHelper = UpdateRoutes.UpdateRouteHelper(await UpdateService(), "operations");
            // Update is the only section that passes three selectors: Key, CommandType and
            // UpdateType.
            var operations = await Generate(routeHelper, updateConfigurationInfo, t => t.Key, t => t.CommandType, t => t.UpdateType);
            return operations;
        }

        private async Task<IEnumerable<Operation>> CloudAccess(CloudAccessInfo cloudAccessConfigurationInfo)
        {
            var routeHelper = CloudAccessRoutes.CloudAccessRouteHelper(await CloudAccessService(), "operations");
            var operations = await Generate(routeHelper, cloudAccessConfigurationInfo);
            return operations;
        }


        private async Task<IEnumerable<Operation>> Certificate(CertificateConfigurationInfo configurationInfo)
        {
            // Certificate operations use the restart service endpoint, the same one Reboot uses,
            // with RestartRoutes in place of ReBootRoutes.
            var routeHelper = RestartRoutes.RestartRouteHelper(await Restart(), "operations");
            var operations = await Generate(routeHelper, configurationInfo);
            return operations;
        }
        
        #endregion

        #region [Private helpers]
        /// <summary>
        /// Each endpoint helper resolves IServiceRegistryService through IoC, awaits GetService for
        /// one ServiceName and returns ServiceEndpoint as a string. The registry is queried again
        /// on every call.
        /// </summary>
        private async Task<string> Restart()
        {
             return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.RESTART)).ServiceEndpoint.ToString();
        }
        private async Task<string> Device()
        {
            return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.DEVICE)).ServiceEndpoint.ToString();
        }
        private async Task<string> UpdateService()
        {
            return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.UPDATE)).ServiceEndpoint.ToString();
        }
        private async Task<string> CloudAccessService()
        {
            return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.CLOUD_ACCESS)).ServiceEndpoint.ToString();
            
        }
        private async Task<string> AddressBookService()
        {
            return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.ADDRESS_BOOK)).ServiceEndpoint.ToString();
        }

        private async Task<string> AddressBookIndividualService()
        {
            return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.ADDRESS_BOOK_INDIVIDUAL)).ServiceEndpoint.ToString();
        }
        private async Task<string> DeviceSettingsService()
        {
            return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.SETTING)).ServiceEndpoint.ToString();
        }
        private async Task<string> TaskService()
        {
            return (await IoC.Instance().Get<IServiceRegistryService>().GetService(ServiceName.TASK)).ServiceEndpoint.ToString();
        }
        #endregion
    }
}
