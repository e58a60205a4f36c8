/*
 * Lists the features by which service registrations are grouped and licences are checked, as one
 * flat enum with no explicit values. Several names differ only in spelling or casing, such as
 * AddressBook and ADDRESS_BOOK, or SCEP and ScepManager, and each of these is a separate member.
 */
namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// A feature of the program: each service activator names the feature its registrations
    /// belong to, and licensed features are checked by this value.
    /// </summary>
    public enum Feature
    {
        /// <summary>
        /// With no explicit values, members are numbered from 0 in declaration order, so inserting
        /// a name in the middle shifts the number of every later member.
        /// </summary>
        AccessUsers,
        AddressBook,
        /// <summary>
        /// This is a different member from AddressBook, with its own value, so code that compares
        /// features treats the two as unrelated.
        /// </summary>
        ADDRESS_BOOK,
        Analytics,
        AuditLog,
        AutomaticConfigurationManagement,
        BackupRestore,
        CloudAccess,
        ClusterServiceSupport,
        Clustering,
        Dashboard,
        DataCleaner,
        DeviceRegistration,
        DeviceRegistrationServices,
        DeviceSettings,
        DeviceUsersManagement,
        Devices,
        DiscoveryManager,
        DocumentBox,
        DOCUMENT_BOX,
        FeatureMediaCatalog,
        FirmwareUpgrade,
        GatewayService,
        HttpClient,
        HyPASManagement,
        ImportDevice,
        JobAccounting,
        MaintenanceService,
        MapView,
        Notification,
        OptionalFunctions,
        POLLING,
        R010DeviceDetailsView,
        RemoteServicesSettings,
        Reports_Service,
        RestartService,
        RuleManager,
        SCEP,
        ScepManager,
        Service,
        SmartDiscovery,
        SnmpTrapFeature,
        SystemConfiguration,
        TonerReplacementPrediction,
        VELRITIXGatewayDeviceRegistration,
        VELRITIX_ADDRESS_BOOK_INDIVIDUAL,
        VELRITIX_SERVICE_JOBS,
        VELRITIX_Service_TCP_SendData_Feature,
        View
    }
}
