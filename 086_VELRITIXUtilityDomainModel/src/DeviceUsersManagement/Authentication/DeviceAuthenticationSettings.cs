/*
 * Carries one device's authentication settings as a data contract whose DataMember names fix the
 * JSON keys. Nearly every member is nullable, so a null field stays apart from a real false or 0.
 * PortNumberAvailable and IsICCardActivated are plain bools and always carry a value, false by
 * default. Permissions come twice, once for users (Permit...) and once for guests
 * (GuestPermit...), with the same twelve settings in each.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// User authentication and authorization settings of a device: how users log in (local or network
    /// server), login methods, what users and guests may do, and how network users are handled. Null
    /// means not read or not changed.
    /// </summary>
    [DataContract(Name = "deviceAuthenticationSettings")]
    public class DeviceAuthenticationSettings
    {
        [DataMember(Name = "authenticationType")]
        public DeviceAuthenticationType? AuthenticationType { get; set; }

        /// <summary>
        /// A single domain name beside the DomainNames list; both can be set, and this class does
        /// not keep them in step.
        /// </summary>
        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        [DataMember(Name = "domainNames")]
        public List<string> DomainNames { get; set; }

        /// <summary>
        /// Authentication servers per domain, keyed by the domain position ("0", "1", ...).
        /// </summary>
        [DataMember(Name = "domainNameListAuthServers")]
        public Dictionary<string, List<string>> DomainNameListAuthServers { get; set; }

        /// <summary>
        /// Nullable int, so 0 is a real value and null means unset.
        /// </summary>
        [DataMember(Name = "defaultDomainNameIndex")]
        public int? DefaultDomainNameIndex { get; set; }

        /// <summary>
        /// An enum here, while the capabilities class lists allowed server types as strings, so a
        /// value must be turned into text to compare the two.
        /// </summary>
        [DataMember(Name = "serverType")]
        public DeviceAuthenticationServerType? ServerType { get; set; }

        [DataMember(Name = "serverName")]
        public string ServerName { get; set; }

        /// <summary>
        /// Nullable, so it is read together with PortNumberAvailable below.
        /// </summary>
        [DataMember(Name = "portNumber")]
        public int? PortNumber { get; set; }

        /// <summary>
        /// Whether PortNumber was read, so it can be shown.
        /// </summary>
        [DataMember(Name = "portNumberAvailable")]
        public bool PortNumberAvailable { get; set; }

        [DataMember(Name = "permitUnknownJob")]
        public bool? PermitUnknownJob { get; set; }

        [DataMember(Name = "localAuthorization")]
        public bool? LocalAuthorization { get; set; }

        [DataMember(Name = "guestAuthorization")]
        public bool? GuestAuthorization { get; set; }

        [DataMember(Name = "domainServerConf")]
        public bool? DomainServerConf { get; set; }

        [DataMember(Name = "groupAuthorization")]
        public bool? GroupAuthorization { get; set; }

        [DataMember(Name = "simpleLogin")]
        public bool? SimpleLogin { get; set; }

        [DataMember(Name = "pinLogin")]
        public bool? PinLogin { get; set; }

        [DataMember(Name = "keyboardLogin")]
        public bool? KeyboardLogin { get; set; }

        [DataMember(Name = "passwordLogin")]
        public bool? PasswordLogin { get; set; }

        /// <summary>
        /// The capabilities class lists PasswordLoginType values in PasswordLoginTypes.
        /// </summary>
        [DataMember(Name = "passwordLoginType")]
        public PasswordLoginType? PasswordLoginType { get; set; }

        /// <summary>
        /// Whether IC card login is available (a keyboard or password login value was read).
        /// </summary>
        [DataMember(Name = "isICCardActivated")]
        public bool IsICCardActivated { get; set; }

        [DataMember(Name = "isDeviceNotManageByAdmin")]
        public bool? IsDeviceNotManageByAdmin { get; set; }

        [DataMember(Name = "myJobBatchOutput")]
        public bool? MyJobBatchOutput { get; set; }

        [DataMember(Name = "authStatusAfterPrint")]
        public bool? AuthStatusAfterPrint { get; set; }

        [DataMember(Name = "pinAndNumberOfPrints")]
        public bool? PinAndNumberOfPrints { get; set; }

        /// <summary>
        /// The network-user members (register, delete old, expiration, validity period, properties)
        /// are separate fields; nothing here makes one depend on another.
        /// </summary>
        [DataMember(Name = "registerLoginNetworkUser")]
        public bool? RegisterLoginNetworkUser { get; set; }

        [DataMember(Name = "deleteOldNetworkUser")]
        public bool? DeleteOldNetworkUser { get; set; }

        [DataMember(Name = "expirationSetting")]
        public bool? ExpirationSetting { get; set; }

        /// <summary>
        /// Nullable int with no unit fixed in this class; null means unset and 0 is a real value.
        /// </summary>
        [DataMember(Name = "networkUserValidityPeriod")]
        public int? NetworkUserValidityPeriod { get; set; }

        /// <summary>
        /// A nested object; null means none was sent, which is not the same as an empty set of
        /// properties.
        /// </summary>
        [DataMember(Name = "networkUserProperties")]
        public NetworkUserProperties NetworkUserProperties { get; set; }

        /// <summary>
        /// User permissions start here; each one has a capability member with a matching name, such
        /// as IsPermitPrintBlackAndWhiteAllowed, in DeviceAuthenticationSettingsCapabilities.
        /// </summary>
        [DataMember(Name = "permitPrintBlackAndWhite")]
        public bool? PermitPrintBlackAndWhite { get; set; }

        [DataMember(Name = "permitPrintFullColor")]
        public bool? PermitPrintFullColor { get; set; }

        [DataMember(Name = "permitCopyBlackAndWhite")]
        public bool? PermitCopyBlackAndWhite { get; set; }

        [DataMember(Name = "permitCopySingleColor")]
        public bool? PermitCopySingleColor { get; set; }

        [DataMember(Name = "permitCopyFullColor")]
        public bool? PermitCopyFullColor { get; set; }

        [DataMember(Name = "permitSend")]
        public bool? PermitSend { get; set; }

        [DataMember(Name = "permitFaxSend")]
        public bool? PermitFaxSend { get; set; }

        [DataMember(Name = "permitStoringInBox")]
        public bool? PermitStoringInBox { get; set; }

        [DataMember(Name = "permitStoringInMemory")]
        public bool? PermitStoringInMemory { get; set; }

        /// <summary>
        /// The last three permissions are enums, not bools, so they take a restriction value rather
        /// than true or false; the guest trio below is the same.
        /// </summary>
        [DataMember(Name = "permitCopyPrintDuplex")]
        public DuplexRestriction? PermitCopyPrintDuplex { get; set; }

        [DataMember(Name = "permitCopyPrintCombine")]
        public CombineRestriction? PermitCopyPrintCombine { get; set; }

        [DataMember(Name = "permitCopyPrintEcoPrint")]
        public EcoPrintRestriction? PermitCopyPrintEcoPrint { get; set; }

        /// <summary>
        /// Guest permissions mirror the user ones member for member, with the guest prefix on both
        /// the property and the JSON name.
        /// </summary>
        [DataMember(Name = "guestPermitPrintBlackAndWhite")]
        public bool? GuestPermitPrintBlackAndWhite { get; set; }

        [DataMember(Name = "guestPermitPrintFullColor")]
        public bool? GuestPermitPrintFullColor { get; set; }

        [DataMember(Name = "guestPermitCopyBlackAndWhite")]
        public bool? GuestPermitCopyBlackAndWhite { get; set; }

        [DataMember(Name = "guestPermitCopySingleColor")]
        public bool? GuestPermitCopySingleColor { get; set; }

        [DataMember(Name = "guestPermitCopyFullColor")]
        public bool? GuestPermitCopyFullColor { get; set; }

        [DataMember(Name = "guestPermitSend")]
        public bool? GuestPermitSend { get; set; }

        [DataMember(Name = "guestPermitFaxSend")]
        public bool? GuestPermitFaxSend { get; set; }

        [DataMember(Name = "guestPermitStoringInBox")]
        public bool? GuestPermitStoringInBox { get; set; }

        [DataMember(Name = "guestPermitStoringInMemory")]
        public bool? GuestPermitStoringInMemory { get; set; }

        [DataMember(Name = "guestPermitCopyPrintDuplex")]
        public DuplexRestriction? GuestPermitCopyPrintDuplex { get; set; }

        [DataMember(Name = "guestPermitCopyPrintCombine")]
        public CombineRestriction? GuestPermitCopyPrintCombine { get; set; }

        [DataMember(Name = "guestPermitCopyPrintEcoPrint")]
        public EcoPrintRestriction? GuestPermitCopyPrintEcoPrint { get; set; }
    }
}
