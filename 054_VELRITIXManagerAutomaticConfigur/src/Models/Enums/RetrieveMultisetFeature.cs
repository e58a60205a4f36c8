/*
 * Lists the features a caller can ask for when creating a retrieving task for a device.
 */
namespace VELRITIX.Manager.AutomaticConfiguration.Models.Enums;

public enum RetrieveMultisetFeature
{
    /// <summary>
    /// None is 0 and is the default. Later members take consecutive implicit values, so
    /// DeviceSettings is 1, MediaCatalog is 15 and DeviceCopy is 16.
    /// </summary>
    None,
    DeviceSettings,
    AddressBook,
    Users,
    NetworkGroups,
    SimpleLoginKeys,
    GeneralAuthenticationSettings,
    PasswordPolicySettings,
    AccountLockoutSettings,
    DocumentBox,
    HyPAS,
    OptionalFunctions,
    PanelNote,
    RemoteServicesSettings,
    DeviceCloudAccess,
    MediaCatalog,
    // Members the retrieving service maps to operations, appended so the numbers above stay.
    DeviceCopy,
    DeviceFax,
    DevicePrinter,
    DeviceScan,
    DeviceScanRedirect,
    DeviceSendMail,
    DeviceSendFile,
    DeviceJobHold,
    DeviceReportPrint,
    AddressBookIndividual,
    DeviceTonerLevel,
    TaskDefinition,
    UserManagement,
    DeviceRemoteSettings,
    DeviceAccountsList,
    DeviceAccountingValue,
    DeviceSDP,
    DeviceMediaCatalog
}
