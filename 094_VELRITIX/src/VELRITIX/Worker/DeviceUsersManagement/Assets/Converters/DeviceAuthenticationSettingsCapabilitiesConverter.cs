/*
 * Translates authentication capability data between the device-side SecurityModel and the
 * domain-level DeviceAuthenticationSettingsCapabilities, with one static Convert overload for each
 * direction. Both overloads keep no state between calls: they return null for null input, build a
 * new target object and copy each flag field by field. Constraint-typed fields pass through
 * DataConstraintConverter.Convert, and LDAP and name settings go into a nested
 * NetworkUserPropertiesCapabilities object. The forward direction also derives the password login
 * types from the model name and derives a SASL-with-sign flag from two device flags; the reverse
 * direction writes neither back. The forward overload always creates the nested object that the
 * reverse overload dereferences.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class DeviceAuthenticationSettingsCapabilitiesConverter
    {
        /// <summary>
        /// Static readonly, so getUiModelHandler is called once during type initialization and the
        /// same handler instance is shared for the life of the process.
        /// </summary>
        private static readonly UiModelHandler uiModelHandler = UiModelHandler.getUiModelHandler();

        /// <summary>
        /// Maps a device SecurityModel to domain capabilities. modelName is read only when building
        /// PasswordLoginTypes, so two calls with the same model but different model names can
        /// differ only in that property. A null model yields null rather than an empty capabilities
        /// object, so callers must null-check the result.
        /// </summary>
        public static DeviceAuthenticationSettingsCapabilities Convert(SecurityModel model, string modelName)
        {
            if (model == null)
            {
                return null;
            }

            // Each property below is assigned explicitly; any capabilities property not listed
            // here keeps its constructor default.
            var deviceSecuritySettingCapabilities = new DeviceAuthenticationSettingsCapabilities();
            deviceSecuritySettingCapabilities.IsLocalAuthenticationAllowed = model.AllowLocalAuthentication;
            deviceSecuritySettingCapabilities.IsNetworkAuthenticationAllowed = model.AllowNetworkAuthentication;
            // Constraint-carrying fields go through the DataConstraintConverter overload for the
            // source type, while plain flags are copied as they are; the reverse Convert applies
            // the opposite overload to the same fields.
            deviceSecuritySettingCapabilities.DomainName = DataConstraintConverter.Convert(model.DomainName);
            deviceSecuritySettingCapabilities.AreDomainNamesAllowed = model.AllowDomainNamesList;
            deviceSecuritySettingCapabilities.DomainNamesListSize = model.DomainNamesListSize;
            deviceSecuritySettingCapabilities.AllowedServerTypes = model.AllowServerTypes;
            deviceSecuritySettingCapabilities.ServerName = DataConstraintConverter.Convert(model.ServerName);
            deviceSecuritySettingCapabilities.AuthServer1 = DataConstraintConverter.Convert(model.AuthServer1);
            deviceSecuritySettingCapabilities.AuthServer2 = DataConstraintConverter.Convert(model.AuthServer2);
            deviceSecuritySettingCapabilities.IsPortNumberAllowed = model.AllowPortNumber;
            deviceSecuritySettingCapabilities.PortNumberAvailable = model.AllowPortNumberPossible;
            deviceSecuritySettingCapabilities.IsPermitUnknownJobAllowed = model.AllowPermitUnknownJob;
            deviceSecuritySettingCapabilities.IsLocalAuthorizationAllowed = model.AllowLocalAuthorization;
            deviceSecuritySettingCapabilities.IsGuestAuthorizationAllowed = model.AllowGuestAuthorization;
            deviceSecuritySettingCapabilities.IsDomainServerConfAllowed = model.AllowDomainServerConf;
            deviceSecuritySettingCapabilities.IsSimpleLoginAllowed = model.AllowSimpleLogin;
            // KeyboardLogin, PasswordLogin and the seven capability properties after them are read
            // back with ?? false in the reverse Convert, so a null there becomes false on the
            // device model.
            deviceSecuritySettingCapabilities.KeyboardLogin = model.AllowKeyboardLogin;
            deviceSecuritySettingCapabilities.PasswordLogin = model.AllowPasswordLogin;
            deviceSecuritySettingCapabilities.IsMyJobBatchOutputAllowed = model.AllowUseMyJobBatchOutput;
            deviceSecuritySettingCapabilities.IsAuthStatusAfterPrintAllowed = model.AllowAuthStatusAfterPrinting;
            deviceSecuritySettingCapabilities.IsPinAndNumberOfPrintsAllowed = model.AllowUsePinCodeAndNumberPrints;
            // The password login types depend on both the model name and the device's
            // AllowPinLogin flag, and PasswordTypesUtil makes the selection. The reverse Convert
            // does not write AllowPinLogin back.
            deviceSecuritySettingCapabilities.PasswordLoginTypes = PasswordTypesUtil.GetAvailablePasswordTypes(modelName, model.AllowPinLogin);
            deviceSecuritySettingCapabilities.IsRegisterLoginNetworkUserAllowed = model.AllowRegisterLoginNetworkUser;
            deviceSecuritySettingCapabilities.IsDeleteOldNetworkUserAllowed = model.AllowDeleteOldNetworkUser;
            deviceSecuritySettingCapabilities.IsExpirationSettingAllowed = model.AllowExpirationSetting;
            deviceSecuritySettingCapabilities.IsNetworkUserValidityPeriodAllowed = model.AllowNetworkUserValidityPeriod;
            deviceSecuritySettingCapabilities.IsPermitStoringInBoxCheckingAllowed = model.AllowPermitStoringInBoxChecking;
            deviceSecuritySettingCapabilities.IsPermitStoringInBoxWithJobBoxAllowed = model.AllowPermitStoringInBoxWithJobBox;
            deviceSecuritySettingCapabilities.IsPermitPrintBlackAndWhiteAllowed = model.AllowPermitPrintBlackAndWhite;
            deviceSecuritySettingCapabilities.IsPermitPrintFullColorAllowed = model.AllowPermitPrintFullColor;
            deviceSecuritySettingCapabilities.IsPermitCopyBlackAndWhiteAllowed = model.AllowPermitCopyBlackAndWhite;
            deviceSecuritySettingCapabilities.IsPermitCopySingleColorAllowed = model.AllowPermitCopySingleColor;
            deviceSecuritySettingCapabilities.IsPermitCopyFullColorAllowed = model.AllowPermitCopyFullColor;
            deviceSecuritySettingCapabilities.IsPermitSendAllowed = model.AllowPermitSend;
            deviceSecuritySettingCapabilities.IsPermitFaxSendAllowed = model.AllowPermitFaxSend;
            deviceSecuritySettingCapabilities.IsPermitStoringInBoxAllowed = model.AllowPermitStoringInBox;
            deviceSecuritySettingCapabilities.IsPermitStoringInMemoryAllowed = model.AllowPermitStoringInMemory;
            deviceSecuritySettingCapabilities.IsPermitCopyPrintDuplexAllowed = model.AllowPermitCopyPrintDuplex;
            deviceSecuritySettingCapabilities.IsPermitCopyPrintCombineAllowed = model.AllowPermitCopyPrintCombine;
            deviceSecuritySettingCapabilities.IsPermitCopyPrintEcoPrintAllowed = model.AllowPermitCopyPrintEcoPrint;//EcoPrint
            // Guest permissions copy the per-user permit flags above one to one, with
            // Guest-prefixed names on both sides.
            deviceSecuritySettingCapabilities.IsGuestAllowPermitCopyBlackAndWhite = model.GuestAllowPermitCopyBlackAndWhite;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitCopyFullColor = model.GuestAllowPermitCopyFullColor;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitCopyPrintCombine = model.GuestAllowPermitCopyPrintCombine;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitCopyPrintDuplex = model.GuestAllowPermitCopyPrintDuplex;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitCopyPrintEcoPrint = model.GuestAllowPermitCopyPrintEcoPrint;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitCopySingleColor = model.GuestAllowPermitCopySingleColor;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitFaxSend = model.GuestAllowPermitFaxSend;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitPrintBlackAndWhite = model.GuestAllowPermitPrintBlackAndWhite;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitPrintFullColor = model.GuestAllowPermitPrintFullColor;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitSend = model.GuestAllowPermitSend;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitStoringInbox = model.GuestAllowPermitStoringInBox;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitStoringInboxChecking = model.GuestAllowPermitStoringInBoxChecking;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitStoringInboxWithJobBox = model.GuestAllowPermitStoringInBoxWithJobBox;
            deviceSecuritySettingCapabilities.IsGuestAllowPermitStoringInMemory = model.GuestAllowPermitStoringInMemory;
            // The nested object is always created, even when every LDAP flag is false. As a
            // result, capabilities returned from here never have a null
            // NetworkUserPropertiesCapabilities and can be passed straight to the reverse Convert.
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities = new NetworkUserPropertiesCapabilities();
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.ObtainNetworkUserProperty = model.AllowObtainNetworkUserProperty;
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.LDAPServerName = DataConstraintConverter.Convert(model.LdapServerName);
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.LDAPPortNumber = model.AllowLdapPortNumber;
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.SearchTimeout = model.AllowSearchTimeout;
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.LDAPEcryption = model.AllowLdapEncryption;
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.IsLdapAuthenticationTypeAllowed = model.AllowLdapAuthenticationType;
            // Starts false and becomes true only when the device allows choosing an LDAP
            // authentication type and also reports SASL-with-sign. For example,
            // AllowLdapAuthenticationType=false with AllowAuthenticationTypeSaslWithSign=true
            // still gives false.
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.IsSupportSaslWithSign = false;
            if (model.AllowLdapAuthenticationType && model.AllowAuthenticationTypeSaslWithSign)
            {
                deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.IsSupportSaslWithSign = true;
            }
            // Name1, Name2 and EmailAddress take their constraints from the model's Name1Name,
            // Name2Name and EmailName fields.
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.Name1 = DataConstraintConverter.Convert(model.Name1Name);
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.Name2 = DataConstraintConverter.Convert(model.Name2Name);
            deviceSecuritySettingCapabilities.NetworkUserPropertiesCapabilities.EmailAddress = DataConstraintConverter.Convert(model.EmailName);

            return deviceSecuritySettingCapabilities;
        }

        /// <summary>
        /// Inverse mapping from domain capabilities to a new SecurityModel. A null argument yields
        /// null; otherwise the nested NetworkUserPropertiesCapabilities must be set.
        /// </summary>
        public static SecurityModel Convert(DeviceAuthenticationSettingsCapabilities capabilities)
        {
            if (capabilities == null)
            {
                return null;
            }

            // SecurityModel fields not assigned here keep the values SecurityModel's constructor
            // gives them. These include AllowDomainNamesList, AllowPinLogin and
            // AllowAuthenticationTypeSaslWithSign, so a forward-then-reverse round trip does not
            // restore them.
            var model = new SecurityModel();
            model.AllowLocalAuthentication = capabilities.IsLocalAuthenticationAllowed;
            model.AllowNetworkAuthentication = capabilities.IsNetworkAuthenticationAllowed;
            model.DomainName = DataConstraintConverter.Convert(capabilities.DomainName);
            model.DomainNamesListSize = capabilities.DomainNamesListSize;
            model.AllowServerTypes = capabilities.AllowedServerTypes;
            model.ServerName = DataConstraintConverter.Convert(capabilities.ServerName);
            model.AuthServer1 = DataConstraintConverter.Convert(capabilities.AuthServer1);
            model.AuthServer2 = DataConstraintConverter.Convert(capabilities.AuthServer2);
            model.AllowPortNumber = capabilities.IsPortNumberAllowed;
            model.AllowPortNumberPossible = capabilities.PortNumberAvailable;
            model.AllowPermitUnknownJob = capabilities.IsPermitUnknownJobAllowed;
            model.AllowLocalAuthorization = capabilities.IsLocalAuthorizationAllowed;
            model.AllowGuestAuthorization = capabilities.IsGuestAuthorizationAllowed;
            model.AllowDomainServerConf = capabilities.IsDomainServerConfAllowed;
            model.AllowSimpleLogin = capabilities.IsSimpleLoginAllowed;
            // These nine capability flags are nullable, and ?? false turns an unknown value into a
            // disallowed one; for example, KeyboardLogin = null gives AllowKeyboardLogin = false.
            model.AllowKeyboardLogin = capabilities.KeyboardLogin ?? false;
            model.AllowPasswordLogin = capabilities.PasswordLogin ?? false;
            model.AllowUseMyJobBatchOutput = capabilities.IsMyJobBatchOutputAllowed ?? false;
            model.AllowAuthStatusAfterPrinting = capabilities.IsAuthStatusAfterPrintAllowed ?? false;
            model.AllowUsePinCodeAndNumberPrints = capabilities.IsPinAndNumberOfPrintsAllowed ?? false;
            model.AllowRegisterLoginNetworkUser = capabilities.IsRegisterLoginNetworkUserAllowed ?? false;
            model.AllowDeleteOldNetworkUser = capabilities.IsDeleteOldNetworkUserAllowed ?? false;
            model.AllowExpirationSetting = capabilities.IsExpirationSettingAllowed ?? false;
            model.AllowNetworkUserValidityPeriod = capabilities.IsNetworkUserValidityPeriodAllowed ?? false;
            // From here on, flags are copied without a null fallback.
            model.AllowPermitStoringInBoxChecking = capabilities.IsPermitStoringInBoxCheckingAllowed;
            model.AllowPermitStoringInBoxWithJobBox = capabilities.IsPermitStoringInBoxWithJobBoxAllowed;
            model.AllowPermitPrintBlackAndWhite = capabilities.IsPermitPrintBlackAndWhiteAllowed;
            model.AllowPermitPrintFullColor = capabilities.IsPermitPrintFullColorAllowed;
            model.AllowPermitCopyBlackAndWhite = capabilities.IsPermitCopyBlackAndWhiteAllowed;
            model.AllowPermitCopySingleColor = capabilities.IsPermitCopySingleColorAllowed;
            model.AllowPermitCopyFullColor = capabilities.IsPermitCopyFullColorAllowed;
            model.AllowPermitSend = capabilities.IsPermitSendAllowed;
            model.AllowPermitFaxSend = capabilities.IsPermitFaxSendAllowed;
            model.AllowPermitStoringInBox = capabilities.IsPermitStoringInBoxAllowed;
            model.AllowPermitStoringInMemory = capabilities.IsPermitStoringInMemoryAllowed;
            model.AllowPermitCopyPrintDuplex = capabilities.IsPermitCopyPrintDuplexAllowed;
            model.AllowPermitCopyPrintCombine = capabilities.IsPermitCopyPrintCombineAllowed;
            model.AllowPermitCopyPrintEcoPrint = capabilities.IsPermitCopyPrintEcoPrintAllowed;
            model.GuestAllowPermitCopyBlackAndWhite = capabilities.IsGuestAllowPermitCopyBlackAndWhite;
            model.GuestAllowPermitCopyFullColor = capabilities.IsGuestAllowPermitCopyFullColor;
            model.GuestAllowPermitCopyPrintCombine = capabilities.IsGuestAllowPermitCopyPrintCombine;
            model.GuestAllowPermitCopyPrintDuplex = capabilities.IsGuestAllowPermitCopyPrintDuplex;
            model.GuestAllowPermitCopyPrintEcoPrint = capabilities.IsGuestAllowPermitCopyPrintEcoPrint;
            model.GuestAllowPermitCopySingleColor = capabilities.IsGuestAllowPermitCopySingleColor;
            model.GuestAllowPermitFaxSend = capabilities.IsGuestAllowPermitFaxSend;
            model.GuestAllowPermitPrintBlackAndWhite = capabilities.IsGuestAllowPermitPrintBlackAndWhite;
            model.GuestAllowPermitPrintFullColor = capabilities.IsGuestAllowPermitPrintFullColor;
            model.GuestAllowPermitSend = capabilities.IsGuestAllowPermitSend;
            // The capabilities side spells StoringInbox while the model spells StoringInBox; the
            // three StoringIn pairs map to each other by meaning, not by identical names.
            model.GuestAllowPermitStoringInBox = capabilities.IsGuestAllowPermitStoringInbox;
            model.GuestAllowPermitStoringInBoxChecking = capabilities.IsGuestAllowPermitStoringInboxChecking;
            model.GuestAllowPermitStoringInBoxWithJobBox = capabilities.IsGuestAllowPermitStoringInboxWithJobBox;
            model.GuestAllowPermitStoringInMemory = capabilities.IsGuestAllowPermitStoringInMemory;

            // This block reads from capabilities.NetworkUserPropertiesCapabilities into the new
            // model. If that property is null, a NullReferenceException is thrown here.
            model.AllowObtainNetworkUserProperty = capabilities.NetworkUserPropertiesCapabilities.ObtainNetworkUserProperty;
            // The LDAP settings map back to the model's Ldap-prefixed fields.
            // IsSupportSaslWithSign is not read here.
            model.LdapServerName = DataConstraintConverter.Convert(capabilities.NetworkUserPropertiesCapabilities.LDAPServerName);
            model.AllowLdapPortNumber = capabilities.NetworkUserPropertiesCapabilities.LDAPPortNumber;
            model.AllowSearchTimeout = capabilities.NetworkUserPropertiesCapabilities.SearchTimeout;
            model.AllowLdapEncryption = capabilities.NetworkUserPropertiesCapabilities.LDAPEcryption;
            model.AllowLdapAuthenticationType = capabilities.NetworkUserPropertiesCapabilities.IsLdapAuthenticationTypeAllowed;
            // Name and email constraints go back through DataConstraintConverter into the same
            // model fields the forward Convert reads them from.
            model.Name1Name = DataConstraintConverter.Convert(capabilities.NetworkUserPropertiesCapabilities.Name1);
            model.Name2Name = DataConstraintConverter.Convert(capabilities.NetworkUserPropertiesCapabilities.Name2);
            model.EmailName = DataConstraintConverter.Convert(capabilities.NetworkUserPropertiesCapabilities.EmailAddress);

            return model;
        }
    }
}
