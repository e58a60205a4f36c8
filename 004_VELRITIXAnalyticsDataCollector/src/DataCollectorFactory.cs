/*
 * Maps an analytics data-model type to a new collector that gathers that model's data. Each call
 * builds a fresh collector instance, and a type none of the branches names yields null. The
 * branches are independent ifs, but each compares the same value against a different member, so at
 * most one of them assigns. DataProcessorCollector calls this once per requested type and runs the
 * collector it gets back.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.AddressBook;
using VELRITIX.Analytics.DataCollector.Device;
using VELRITIX.Analytics.DataCollector.DeviceUsers;
using VELRITIX.Analytics.DataCollector.DocumentBox;
using VELRITIX.Analytics.DataCollector.HyPas;
using VELRITIX.Analytics.DataCollector.MapView;
using VELRITIX.Analytics.DataCollector.MSTE;
using VELRITIX.Analytics.DataCollector.Notifications;
using VELRITIX.Analytics.DataCollector.Polling;
using VELRITIX.Analytics.DataCollector.Restart;
using VELRITIX.Analytics.DataCollector.Reports;
using VELRITIX.Analytics.DataCollector.SmartDiscovery;
using VELRITIX.Analytics.DataCollector.SystemConfiguration;
using VELRITIX.Analytics.DataCollector.Task;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector
{
    public class DataCollectorFactory
    {
        /// <summary>
        /// Every branch tests modelType on its own, and because a value can equal only one member,
        /// the order of the branches does not change the result.
        /// </summary>
        public IAnalyticsDataCollector CreateCollector(DataModelType modelType)
        {
            // Stays null unless one of the branches below matches, and that null is what the
            // caller receives for an unlisted type.
            IAnalyticsDataCollector analyticsCollector = null;
            if (modelType == DataModelType.AddressBook)
            {
                analyticsCollector = new AddressBookCollector();
            }

            if (modelType == DataModelType.DeviceMaintenance)
            {
                analyticsCollector = new DeviceMaintenanceCollector();
            }
            if (modelType == DataModelType.HyPASInfo)
            {
                analyticsCollector = new HyPasInfoCollector();
            }
            if (modelType == DataModelType.TaskGeneralInfo)
            {
                // This is the collector class from the Task namespace, imported by the using at
                // the top, and not the data row of the same name that DataCollector.cs aliases.
                analyticsCollector = new TaskGeneralInfoCollector();
            }
            if (modelType == DataModelType.TaskMaintenanceInfo)
            {
                analyticsCollector = new TaskMaintenanceInfoCollector();
            }
            if (modelType == DataModelType.PollingInfo)
            {
                analyticsCollector = new PollingInfoCollector();
            }
            if (modelType == DataModelType.SmartDiscovery)
            {
                analyticsCollector = new SmartDiscoveryCollector();
            }
            if (modelType == DataModelType.SystemConfiguration)
            {
                analyticsCollector = new SystemConfigurationCollector();
            }
            if (modelType == DataModelType.ServiceRestart)
            {
                analyticsCollector = new RestartCollector();
            }

            // Each of the four settings collectors gets its own type, matching the settings kinds
            // that DataCollector.GetDeviceSettingsCount distinguishes.
            if (modelType == DataModelType.DeviceSystemSettingsInfo)
            {
                analyticsCollector = new DeviceSystemSettingsInfoCollector();
            }

            if (modelType == DataModelType.DeviceNetworkSettingInfo)
            {
                analyticsCollector = new DeviceNetworkSettingInfoCollector();
            }

            if (modelType == DataModelType.DeviceDefaultSettingsInfo)
            {
                analyticsCollector = new DeviceDefaultSettingsInfoCollector();
            }

            if (modelType == DataModelType.DeviceAdvancedSettingsInfo)
            {
                analyticsCollector = new DeviceAdvancedSettingsInfoCollector();
            }

            if (modelType == DataModelType.DocumentBox)
            {
                analyticsCollector = new DocumentBoxInfoCollector();
            }

            if (modelType == DataModelType.Notifications)
            {
                analyticsCollector = new NotificationInfoCollector();
            }

            if (modelType == DataModelType.Reports)
            {
                analyticsCollector = new ReportsInfoCollector();
            }

            if(modelType == DataModelType.UserInformation)
            {
                analyticsCollector = new DeviceUsersInfoCollector();
            }

            if (modelType == DataModelType.MapView)
            {
                analyticsCollector = new MapViewInfoCollector();
            }

            if (modelType == DataModelType.MsteMaintenance)
            {
                analyticsCollector = new MsteInfoCollector();
            }
            // The collector is returned as is, with no shared instance or cache kept between
            // calls.
            return analyticsCollector;
        }
    }
}
