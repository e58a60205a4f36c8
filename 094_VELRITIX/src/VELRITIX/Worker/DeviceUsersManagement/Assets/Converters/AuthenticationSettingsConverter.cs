/*
 * Converts authentication settings in both directions between the device-side SecurityValue model
 * and the domain DeviceAuthenticationSettings model, using a shared instance whose two Convert
 * overloads are chosen by argument type. Most fields are copied across by assignment. Enums and
 * copy or print restrictions go through static converter classes, such as the nullable-bool
 * mapping for status after print and the crossed server-type mapping. The flat LDAP and name
 * fields of SecurityValue are grouped into a NetworkUserProperties object in one direction and
 * spread back out in the other, and the two directions differ in a few steps.
 */
using System.Collections.Generic;

using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;

public sealed class AuthenticationSettingsConverter
{
    /// <summary>
    /// Created once when the type is initialized; Instance returns this same object on every read.
    /// The converter has no other fields, so each call depends only on its arguments.
    /// </summary>
    private static readonly AuthenticationSettingsConverter instance = new AuthenticationSettingsConverter();

    public static AuthenticationSettingsConverter Instance => instance;

    /// <summary>
    /// Device-to-domain direction. availablePasswords is used only by the password-login
    /// conversion; when it is omitted, that converter receives null.
    /// </summary>
    public DeviceAuthenticationSettings? Convert(SecurityValue? settings, IEnumerable<PasswordLoginType>? availablePasswords = default)
    {
        // A null source yields null rather than an empty settings object, so callers must check
        // the result.
        if (settings == null)
            return null;

        // Fields such as DomainNames and DomainNameListAuthServers are assigned as they stand, and
        // this method makes no copy of them. AuthStatusAfterPrint becomes a nullable bool: Yes
        // gives true, No gives false, and null or any other value gives null.
        var result = new DeviceAuthenticationSettings
        {
            AuthenticationType = DeviceAuthenticationTypeConverter.Convert(settings.AuthenticationType),
            DomainName = settings.DomainName,
            DomainNames = settings.DomainNamesList,
            DomainNameListAuthServers = settings.DomainNameListAuthServers,
            ServerType = DeviceAuthenticationServerTypeConverter.Convert(settings.ServerType),
            ServerName = settings.ServerName,
            PortNumber = settings.PortNumber,
            PortNumberAvailable = settings.PortNumberAvailable,
            PermitUnknownJob = settings.PermitUnknownJob,
            LocalAuthorization = settings.LocalAuthorization,
            GuestAuthorization = settings.GuestAuthorization,
            DomainServerConf = settings.DomainServerConf,
            SimpleLogin = settings.SimpleLogin,
            PinLogin = settings.PinLogin,
            IsICCardActivated = settings.IsICCardActivated,
            KeyboardLogin = settings.KeyboardLogin,
            PasswordLoginType = IntegratedCircuitCardLoginMethodConverter.Convert(settings.PasswordLogin, availablePasswords),
            DefaultDomainNameIndex = settings.DefaultDomainNameIndex,
            GroupAuthorization = settings.GroupAuthorization,
            MyJobBatchOutput = settings.MyJobBatchOutput,
            AuthStatusAfterPrint = AuthenticationStatusAfterPrintConverter.ConvertToBool(settings.AuthStatusAfterPrint),
            PinAndNumberOfPrints = settings.PinAndNumberOfPrints,
            RegisterLoginNetworkUser = settings.RegisterLoginNetworkUser,
            DeleteOldNetworkUser = settings.DeleteOldNetworkUser,
            ExpirationSetting = settings.ExpirationSetting,
            NetworkUserValidityPeriod = settings.NetworkUserValidityPeriod,
            PermitPrintBlackAndWhite = settings.PermitPrintBlackAndWhite,
            PermitPrintFullColor = settings.PermitPrintFullColor,
            PermitCopyBlackAndWhite = settings.PermitCopyBlackAndWhite,
            PermitCopySingleColor = settings.PermitCopySingleColor,
            PermitCopyFullColor = settings.PermitCopyFullColor,
            PermitSend = settings.PermitSend,
            PermitFaxSend = settings.PermitFaxSend,
            PermitStoringInBox = settings.PermitStoringInBox,
            PermitStoringInMemory = settings.PermitStoringInMemory,
            PermitCopyPrintDuplex = DuplexRestrictionConverter.PermitProhibitTypeToRestriction(settings.PermitCopyPrintDuplex),
            PermitCopyPrintCombine = PrintCombinationRestrictionConverter.AuthenticationCombineRestrictionConvert(settings.PermitCopyPrintCombine),
            PermitCopyPrintEcoPrint = EcoPrintRestrictionConverter.PermitProhibitTypeToRestriction(settings.PermitCopyPrintEcoPrint),
            GuestPermitPrintBlackAndWhite = settings.GuestPermitPrintBlackAndWhite,
            GuestPermitPrintFullColor = settings.GuestPermitPrintFullColor,
            GuestPermitCopyBlackAndWhite = settings.GuestPermitCopyBlackAndWhite,
            GuestPermitCopySingleColor = settings.GuestPermitCopySingleColor,
            GuestPermitCopyFullColor = settings.GuestPermitCopyFullColor,
            GuestPermitSend = settings.GuestPermitSend,
            GuestPermitFaxSend = settings.GuestPermitFaxSend,
            GuestPermitStoringInBox = settings.GuestPermitStoringInBox,
            GuestPermitStoringInMemory = settings.GuestPermitStoringInMemory,
            GuestPermitCopyPrintDuplex = DuplexRestrictionConverter.PermitProhibitTypeToRestriction(settings.GuestPermitCopyPrintDuplex),
            GuestPermitCopyPrintCombine = PrintCombinationRestrictionConverter.AuthenticationCombineRestrictionConvert(settings.GuestPermitCopyPrintCombine),
            GuestPermitCopyPrintEcoPrint = EcoPrintRestrictionConverter.PermitProhibitTypeToRestriction(settings.GuestPermitCopyPrintEcoPrint)
        };

        // NetworkUserProperties is always created here, even when every LDAP and name field in the
        // source is null. As a result, this direction never returns a null NetworkUserProperties.
        result.NetworkUserProperties = new NetworkUserProperties
        {
            ObtainNetworkUserProperty = settings.ObtainNetworkUserProperty,
            LDAPServerName = settings.LdapServerName,
            LDAPPortNumber = settings.LdapPortNumber,
            SearchTimeout = settings.SearchTimeout,
            LDAPEcryption = LdapEncryptionConverter.Convert(settings.LdapEcryption),
            LdapAuthenticationType = LdapAuthenticationTypeConverter.Convert(settings.LdapAuthenticationType),
            Name1 = settings.Name1,
            Name2 = settings.Name2,
            EmailAddress = settings.EmailAddress
        };

        return result;
    }
    /// <summary>
    /// Domain-to-device direction. It inverts the method above, but not step for step: password
    /// login is converted without an available-password list, and the auth-server list is rebuilt
    /// instead of copied.
    /// </summary>
    public SecurityValue? Convert(DeviceAuthenticationSettings? settings)
    {
        if (settings == null)
            return null;

        // DomainNameListAuthServers is left out of this initializer because it is set below only
        // when DomainNames exists. A round trip such as AuthStatusAfterPrint true gives Yes here
        // and true again on the way in.
        var result = new SecurityValue
        {
            AuthenticationType = DeviceAuthenticationTypeConverter.Convert(settings.AuthenticationType),
            DomainName = settings.DomainName,
            DomainNamesList = settings.DomainNames,
            ServerType = DeviceAuthenticationServerTypeConverter.Convert(settings.ServerType),
            ServerName = settings.ServerName,
            PortNumber = settings.PortNumber,
            PortNumberAvailable = settings.PortNumberAvailable,
            PermitUnknownJob = settings.PermitUnknownJob,
            LocalAuthorization = settings.LocalAuthorization,
            GuestAuthorization = settings.GuestAuthorization,
            DomainServerConf = settings.DomainServerConf,
            SimpleLogin = settings.SimpleLogin,
            PinLogin = settings.PinLogin,
            IsICCardActivated = settings.IsICCardActivated,
            KeyboardLogin = settings.KeyboardLogin,
            MyJobBatchOutput = settings.MyJobBatchOutput,
            AuthStatusAfterPrint = AuthenticationStatusAfterPrintConverter.ConvertToAuthenticationStatusEnum(settings.AuthStatusAfterPrint),
            PinAndNumberOfPrints = settings.PinAndNumberOfPrints,
            PasswordLogin = IntegratedCircuitCardLoginMethodConverter.Convert(settings.PasswordLoginType),
            DefaultDomainNameIndex = settings.DefaultDomainNameIndex,
            GroupAuthorization = settings.GroupAuthorization,
            RegisterLoginNetworkUser = settings.RegisterLoginNetworkUser,
            DeleteOldNetworkUser = settings.DeleteOldNetworkUser,
            ExpirationSetting = settings.ExpirationSetting,
            NetworkUserValidityPeriod = settings.NetworkUserValidityPeriod,
            PermitPrintBlackAndWhite = settings.PermitPrintBlackAndWhite,
            PermitPrintFullColor = settings.PermitPrintFullColor,
            PermitCopyBlackAndWhite = settings.PermitCopyBlackAndWhite,
            PermitCopySingleColor = settings.PermitCopySingleColor,
            PermitCopyFullColor = settings.PermitCopyFullColor,
            PermitSend = settings.PermitSend,
            PermitFaxSend = settings.PermitFaxSend,
            PermitStoringInBox = settings.PermitStoringInBox,
            PermitStoringInMemory = settings.PermitStoringInMemory,
            PermitCopyPrintDuplex = DuplexRestrictionConverter.RestrictionToPermitProhibitType(settings.PermitCopyPrintDuplex),
            PermitCopyPrintCombine = PrintCombinationRestrictionConverter.AuthenticationCombineRestrictionConvert(settings.PermitCopyPrintCombine),
            PermitCopyPrintEcoPrint = EcoPrintRestrictionConverter.RestrictionToPermitProhibitType(settings.PermitCopyPrintEcoPrint),
            GuestPermitPrintBlackAndWhite = settings.GuestPermitPrintBlackAndWhite,
            GuestPermitPrintFullColor = settings.GuestPermitPrintFullColor,
            GuestPermitCopyBlackAndWhite = settings.GuestPermitCopyBlackAndWhite,
            GuestPermitCopySingleColor = settings.GuestPermitCopySingleColor,
            GuestPermitCopyFullColor = settings.GuestPermitCopyFullColor,
            GuestPermitSend = settings.GuestPermitSend,
            GuestPermitFaxSend = settings.GuestPermitFaxSend,
            GuestPermitStoringInBox = settings.GuestPermitStoringInBox,
            GuestPermitStoringInMemory = settings.GuestPermitStoringInMemory,
            GuestPermitCopyPrintDuplex = DuplexRestrictionConverter.RestrictionToPermitProhibitType(settings.GuestPermitCopyPrintDuplex),
            GuestPermitCopyPrintCombine = PrintCombinationRestrictionConverter.AuthenticationCombineRestrictionConvert(settings.GuestPermitCopyPrintCombine),
            GuestPermitCopyPrintEcoPrint = EcoPrintRestrictionConverter.RestrictionToPermitProhibitType(settings.GuestPermitCopyPrintEcoPrint)
        };

        // When DomainNames is null, the auth-server list is never set and keeps whatever
        // SecurityValue's default is, even if DomainNameListAuthServers holds entries.
        if (settings.DomainNames != null)
        {
            // The converter receives both the domain names and the auth-server list, whereas the
            // forward direction copies the list directly.
            result.DomainNameListAuthServers = DomainListAuthServerConvertor.Convert( settings.DomainNames, settings.DomainNameListAuthServers );
        }

        // When NetworkUserProperties is null, the nine LDAP and name fields are not assigned and
        // remain as SecurityValue initializes them.
        if (settings.NetworkUserProperties != null)
        {
            result.ObtainNetworkUserProperty = settings.NetworkUserProperties.ObtainNetworkUserProperty;
            result.LdapServerName = settings.NetworkUserProperties.LDAPServerName;
            result.LdapPortNumber = settings.NetworkUserProperties.LDAPPortNumber;
            result.SearchTimeout = settings.NetworkUserProperties.SearchTimeout;
            // Of the grouped fields, only encryption and LDAP authentication type go through
            // converters; the rest are copied as they stand.
            result.LdapEcryption = LdapEncryptionConverter.Convert(settings.NetworkUserProperties.LDAPEcryption);
            result.LdapAuthenticationType = LdapAuthenticationTypeConverter.Convert(settings.NetworkUserProperties.LdapAuthenticationType);
            result.Name1 = settings.NetworkUserProperties.Name1;
            result.Name2 = settings.NetworkUserProperties.Name2;
            result.EmailAddress = settings.NetworkUserProperties.EmailAddress;
        }

        return result;

    }
}
