/*
 * Identifies each authentication setting that SetSettingsValue reports a result for through
 * DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>. Numbering starts at 1, so
 * the default value 0 matches no member.
 */
namespace VELRITIX.AccessDevice.NetworkGroupsController.Models
{
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models;

    /// <summary>
    /// Refers to a unique authentication setting.
    /// </summary>
    public enum SecurityValueSettings
    {
        /// <summary>
        /// The explicit 1 anchors the sequence: ServerName is 2, PortNumber is 3, and so on up to
        /// ExpirationDateLimit at 68. Inserting or reordering a member shifts every later value, so
        /// a stored number would then name a different setting.
        /// </summary>
        PermitUnknownJob = 1,
        ServerName,
        PortNumber,
        ServerType,
        DomainName,
        DomainNamesList,
        AuthenticationType,
        ObtainNetworkUserProperty,
        LdapServerName,
        LdapPortNumber,
        SearchTimeout,
        LdapEcryption,
        LdapAuthenticationType,
        Name1,
        Name2,
        EmailAddress,
        KeyboardLogin,
        PasswordLogin,
        PinLogin,
        IsICCardActivated,
        LocalAuthorization,
        SimpleLogin,
        DomainServerConf,
        AuthServer1,
        AuthServer2,
        MyJobBatchOutput,
        AuthStatusAfterPrint,
        PinAndNumberOfPrints,
        RegisterLoginNetworkUser,
        DeleteOldNetworkUser,
        ExpirationSetting,
        NetworkUserValidityPeriod,
        /// <summary>
        /// The member permission block runs from PermitPrintBlackAndWhite (33) to
        /// PermitCopyPrintEcoPrint (44).
        /// </summary>
        PermitPrintBlackAndWhite,
        PermitPrintFullColor,
        PermitCopyBlackAndWhite,
        PermitCopySingleColor,
        PermitCopyFullColor,
        PermitSend,
        PermitFaxSend,
        PermitStoringInBox,
        PermitStoringInMemory,
        PermitCopyPrintDuplex,
        PermitCopyPrintCombine,
        PermitCopyPrintEcoPrint,
        /// <summary>
        /// GuestAuthorization is 45. The twelve guest permissions that follow (46 to 57) repeat the
        /// member permission block in the same order.
        /// </summary>
        GuestAuthorization,
        GuestPermitPrintBlackAndWhite,
        GuestPermitPrintFullColor,
        GuestPermitCopyBlackAndWhite,
        GuestPermitCopySingleColor,
        GuestPermitCopyFullColor,
        GuestPermitSend,
        GuestPermitFaxSend,
        GuestPermitStoringInBox,
        GuestPermitStoringInMemory,
        GuestPermitCopyPrintDuplex,
        GuestPermitCopyPrintCombine,
        GuestPermitCopyPrintEcoPrint,
        /// <summary>
        /// The values after the guest block continue upward from 58, ending with
        /// ExpirationDateLimit at 68.
        /// </summary>
        AdditionalAuthenticationSetting,
        AddtionalAuthenticationSetting2,
        AuthenticationLogin,
        CardLogin,
        LoginOperation,
        DisplayListLogin,
        SkipPinInputScreen,
        GiveLocalUserAuthority,
        UserFullActon,
        AuthorityWhenOffline,
        ExpirationDateLimit
    }
}
