/*
 * Names the kinds of multiset content, the values IFileParser returns when it reads a document.
 */
namespace VELRITIX.Manager.AutomaticConfiguration.Models.Enums;

public enum MultiSetFeatures
{
    /// <summary>
    /// None is the first member and has the value 0, so it is also the value of an unset field of
    /// this type.
    /// </summary>
    None,
    DeviceSettings,
    DeviceDefaultSettings,
    DeviceNetworkSettings,
    DeviceSystemSettings,
    DeviceAdvancedSettings,
    DeviceAddressBook,
    AddressBookIndividual,
    DeviceRestart,
    HyPASManagement,
    FWUpgrade,
    CertificateManagement,
    TaskDefinition,
    BoxMultiSet,
    DeviceUserManagement,
    DeviceUserList,
    PACGroups,
    DeviceAuthenticationSettings,
    DeviceSystemAuthenticationSettings,
    DeviceRemoteSettings,
    IEP_DOC_S1,
    IEP_DOC_S2,
    IEP_DOC_S3,
    IEP_DOC_S4,
    IEP_DOC_S5,
    DeviceCloudAccess,
    AccountingDeviceValue,
    DeviceAccountsList,
    DeviceMediaCatalog,
    MediaGroup,
    SizeProfile,
    IEP_MED_S1,
    IEP_MED_S2,
    IEP_MED_S3,
    IEP_SYS_S1
}
