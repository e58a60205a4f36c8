/*
 * Tells which authentication settings a device can take, as a data contract read alongside
 * DeviceAuthenticationSettings, whose member names it mostly repeats in an Is...Allowed form. Most
 * flags are plain bools, which serialise as false when never set, so for them "unreported" and
 * "not allowed" look the same; only the nullable members can tell the two apart. DomainName,
 * ServerName and the two AuthServer members are DataConstraint objects instead of flags. Nothing
 * in this class checks a settings object against these values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// Which general authentication settings a device supports, as read from its security model.
    /// Null flags mean the device does not report the setting.
    /// </summary>
    [DataContract(Name = "deviceAuthenticationSettingsCapabilities")]
    public class DeviceAuthenticationSettingsCapabilities
    {
        /// <summary>
        /// Two separate flags, so a device can allow local login, network login, both or neither.
        /// </summary>
        [DataMember(Name = "isLocalAuthenticationAllowed")]
        public bool IsLocalAuthenticationAllowed { get; set; }

        [DataMember(Name = "isNetworkAuthenticationAllowed")]
        public bool IsNetworkAuthenticationAllowed { get; set; }

        /// <summary>
        /// Uses the same JSON key, domainName, as the string in the settings class, but here it
        /// holds a DataConstraint, so the same key has different shapes in the two contracts.
        /// </summary>
        [DataMember(Name = "domainName")]
        public DataConstraint DomainName { get; set; }

        [DataMember(Name = "areDomainNamesAllowed")]
        public bool AreDomainNamesAllowed { get; set; }

        /// <summary>
        /// Plain int, so 0 is both the default and a value a device could report.
        /// </summary>
        [DataMember(Name = "domainNamesListSize")]
        public int DomainNamesListSize { get; set; }

        /// <summary>
        /// Kept as text rather than as the DeviceAuthenticationServerType enum.
        /// </summary>
        [DataMember(Name = "allowedServerTypes")]
        public List<string> AllowedServerTypes { get; set; }

        [DataMember(Name = "serverName")]
        public DataConstraint ServerName { get; set; }

        /// <summary>
        /// Two fixed constraint slots, while the settings class keeps its servers as lists per
        /// domain in DomainNameListAuthServers.
        /// </summary>
        [DataMember(Name = "authServer1")]
        public DataConstraint AuthServer1 { get; set; }

        [DataMember(Name = "authServer2")]
        public DataConstraint AuthServer2 { get; set; }

        [DataMember(Name = "isPortNumberAllowed")]
        public bool IsPortNumberAllowed { get; set; }

        /// <summary>
        /// Shares its JSON name, portNumberAvailable, with the settings member of the same name,
        /// and like it is a plain bool.
        /// </summary>
        [DataMember(Name = "portNumberAvailable")]
        public bool PortNumberAvailable { get; set; }

        [DataMember(Name = "isPermitUnknownJobAllowed")]
        public bool IsPermitUnknownJobAllowed { get; set; }

        [DataMember(Name = "isLocalAuthorizationAllowed")]
        public bool IsLocalAuthorizationAllowed { get; set; }

        [DataMember(Name = "isGuestAuthorizationAllowed")]
        public bool IsGuestAuthorizationAllowed { get; set; }

        [DataMember(Name = "isDomainServerConfAllowed")]
        public bool IsDomainServerConfAllowed { get; set; }

        [DataMember(Name = "isSimpleLoginAllowed")]
        public bool IsSimpleLoginAllowed { get; set; }

        /// <summary>
        /// KeyboardLogin and PasswordLogin keep the exact names and nullable types of the settings
        /// members, not the Is...Allowed form used for most flags.
        /// </summary>
        [DataMember(Name = "keyboardLogin")]
        public bool? KeyboardLogin { get; set; }

        [DataMember(Name = "passwordLogin")]
        public bool? PasswordLogin { get; set; }

        [DataMember(Name = "isMyJobBatchOutputAllowed")]
        public bool? IsMyJobBatchOutputAllowed { get; set; }

        [DataMember(Name = "isAuthStatusAfterPrintAllowed")]
        public bool? IsAuthStatusAfterPrintAllowed { get; set; }

        [DataMember(Name = "isPinAndNumberOfPrintsAllowed")]
        public bool? IsPinAndNumberOfPrintsAllowed { get; set; }

        /// <summary>
        /// The PasswordLoginType values on offer; the type is a plain IEnumerable, so both null and
        /// empty are possible.
        /// </summary>
        [DataMember(Name = "passwordLoginTypes")]
        public IEnumerable<PasswordLoginType> PasswordLoginTypes { get; set; }

        [DataMember(Name = "isRegisterLoginNetworkUserAllowed")]
        public bool? IsRegisterLoginNetworkUserAllowed { get; set; }

        [DataMember(Name = "isDeleteOldNetworkUserAllowed")]
        public bool? IsDeleteOldNetworkUserAllowed { get; set; }

        [DataMember(Name = "isExpirationSettingAllowed")]
        public bool? IsExpirationSettingAllowed { get; set; }

        [DataMember(Name = "isNetworkUserValidityPeriodAllowed")]
        public bool? IsNetworkUserValidityPeriodAllowed { get; set; }

        /// <summary>
        /// Two box-storing variants (checking, with job box) that have no matching member in
        /// DeviceAuthenticationSettings.
        /// </summary>
        [DataMember(Name = "isPermitStoringInBoxCheckingAllowed")]
        public bool IsPermitStoringInBoxCheckingAllowed { get; set; }

        [DataMember(Name = "isPermitStoringInBoxWithJobBoxAllowed")]
        public bool IsPermitStoringInBoxWithJobBoxAllowed { get; set; }

        /// <summary>
        /// From here on the flags follow the user permissions of DeviceAuthenticationSettings, one
        /// per setting, including the three enum restrictions.
        /// </summary>
        [DataMember(Name = "isPermitPrintBlackAndWhiteAllowed")]
        public bool IsPermitPrintBlackAndWhiteAllowed { get; set; }

        [DataMember(Name = "isPermitPrintFullColorAllowed")]
        public bool IsPermitPrintFullColorAllowed { get; set; }

        [DataMember(Name = "isPermitCopyBlackAndWhiteAllowed")]
        public bool IsPermitCopyBlackAndWhiteAllowed { get; set; }

        [DataMember(Name = "isPermitCopySingleColorAllowed")]
        public bool IsPermitCopySingleColorAllowed { get; set; }

        [DataMember(Name = "isPermitCopyFullColorAllowed")]
        public bool IsPermitCopyFullColorAllowed { get; set; }

        [DataMember(Name = "isPermitSendAllowed")]
        public bool IsPermitSendAllowed { get; set; }

        [DataMember(Name = "isPermitFaxSendAllowed")]
        public bool IsPermitFaxSendAllowed { get; set; }

        [DataMember(Name = "isPermitStoringInBoxAllowed")]
        public bool IsPermitStoringInBoxAllowed { get; set; }

        [DataMember(Name = "isPermitStoringInMemoryAllowed")]
        public bool IsPermitStoringInMemoryAllowed { get; set; }

        [DataMember(Name = "isPermitCopyPrintDuplexAllowed")]
        public bool IsPermitCopyPrintDuplexAllowed { get; set; }

        [DataMember(Name = "isPermitCopyPrintCombineAllowed")]
        public bool IsPermitCopyPrintCombineAllowed { get; set; }

        [DataMember(Name = "isPermitCopyPrintEcoPrintAllowed")]
        public bool IsPermitCopyPrintEcoPrintAllowed { get; set; }

        /// <summary>
        /// Guest flags use the IsGuestAllowPermit... form and a different order from the user
        /// flags, so match them by name, not by position.
        /// </summary>
        [DataMember(Name = "isGuestAllowPermitCopyBlackAndWhite")]
        public bool IsGuestAllowPermitCopyBlackAndWhite { get; set; }

        [DataMember(Name = "isGuestAllowPermitCopyFullColor")]
        public bool IsGuestAllowPermitCopyFullColor { get; set; }

        [DataMember(Name = "isGuestAllowPermitCopyPrintCombine")]
        public bool IsGuestAllowPermitCopyPrintCombine { get; set; }

        [DataMember(Name = "isGuestAllowPermitCopyPrintDuplex")]
        public bool IsGuestAllowPermitCopyPrintDuplex { get; set; }

        [DataMember(Name = "isGuestAllowPermitCopyPrintEcoPrint")]
        public bool IsGuestAllowPermitCopyPrintEcoPrint { get; set; }

        [DataMember(Name = "isGuestAllowPermitCopySingleColor")]
        public bool IsGuestAllowPermitCopySingleColor { get; set; }

        [DataMember(Name = "isGuestAllowPermitFaxSend")]
        public bool IsGuestAllowPermitFaxSend { get; set; }

        [DataMember(Name = "isGuestAllowPermitPrintBlackAndWhite")]
        public bool IsGuestAllowPermitPrintBlackAndWhite { get; set; }

        [DataMember(Name = "isGuestAllowPermitPrintFullColor")]
        public bool IsGuestAllowPermitPrintFullColor { get; set; }

        [DataMember(Name = "isGuestAllowPermitSend")]
        public bool IsGuestAllowPermitSend { get; set; }

        /// <summary>
        /// Guests have the same two box variants (checking, with job box) as users.
        /// </summary>
        [DataMember(Name = "isGuestAllowPermitStoringInbox")]
        public bool IsGuestAllowPermitStoringInbox { get; set; }

        [DataMember(Name = "isGuestAllowPermitStoringInboxChecking")]
        public bool IsGuestAllowPermitStoringInboxChecking { get; set; }

        [DataMember(Name = "isGuestAllowPermitStoringInboxWithJobBox")]
        public bool IsGuestAllowPermitStoringInboxWithJobBox { get; set; }

        [DataMember(Name = "isGuestAllowPermitStoringInMemory")]
        public bool IsGuestAllowPermitStoringInMemory { get; set; }

        /// <summary>
        /// A nested object whose name matches NetworkUserProperties in the settings class.
        /// </summary>
        [DataMember(Name = "networkUserPropertiesCapabilities")]
        public NetworkUserPropertiesCapabilities NetworkUserPropertiesCapabilities { get; set; }
    }
}
