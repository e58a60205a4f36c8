/*
 * Numbers the kinds of data model the analytics code works with, one value per information area,
 * such as tasks, polling, devices, address books, notifications, reports and map views.
 */
namespace VELRITIX.DataAccess.Data.Analytics.Model.Enum
{
    /**
    * <summary>Represents enumerator of data model type.</summary>
    */
    public enum DataModelType
    {
        /// <summary>
        /// Values run from 1 to 20 without gaps, so the default value 0 matches no member.
        /// </summary>
        TaskGeneralInformation = 1,
        TaskMaintenanceInformation = 2,
        PollingMaintenanceInformation = 3,
        DeviceMaintenanceInformation = 4,
        DeviceModelInformation = 5,
        AddressBookMaintenanceInformation = 6,
        HyPASMaintenanceInformation = 7,
        SmartDiscoveryInformation = 8,
        SystemConfigurationInformation = 9,
        RestartInformation = 10,
        DeviceSystemSettingsInformation = 11,
        DeviceDefaultSettingsInformation = 12,
        DeviceNetworkSettingsInformation = 13,
        DeviceAdvancedSettingsInformation = 14,
        DocumentBoxInformation = 15,
        DeviceUsersInformation = 16,
        NotificationInformation = 17,
        ReportInformation = 18,
        MapViewInformation = 19,
        MsteInformation = 20,
    }
}
