/*
 * Builds the arrays of named parameters for the device user management statements, one method per
 * statement. They cover the device id alone, a network group row, the group authorization switch,
 * the authentication settings and a device domain. Each method asks the given IDbController to
 * create every parameter, so the names must match the placeholders in the query text they are run
 * with. The device id always comes first, and values are passed as they are, apart from the casts
 * noted below.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Helper
{
    /// <summary>
    /// Holds no state; every member is static.
    /// </summary>
    internal sealed class DbParamsHelper
    {
        #region DeviceIdParams
        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            // Returns a one-element array so it can be passed wherever the other helpers' arrays
            // are expected.
            return new[] { dbController.CreateParameter("deviceId", deviceId) };
        }

        #endregion DeviceIdParams

        #region NetworkGroupParams
        /// <summary>
        /// The job authorization flags and the three restriction enums are flattened out of
        /// JobAuthorizationSettings into top-level parameters after the group's own fields. Array
        /// elements are evaluated in order, so a null group throws right after the deviceId
        /// parameter is created and before anything is returned.
        /// </summary>
        internal static IDbDataParameter[] CreateNetworkGroupDbParams(IDbController dbController, string deviceId, NetworkGroup group)
        {
            // GroupId is cast from uint to int, the reverse of NetworkGroupConverter, which reads
            // network_group_id with GetInt32 and casts it to uint. Ids up to int.MaxValue
            // therefore come back unchanged. AccessLevel goes in as the enum value, leaving its
            // storage form to CreateParameter.
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("networkGroupId", (int)group.GroupId),
                dbController.CreateParameter("name", group.Name),
                dbController.CreateParameter("accessLevel", group.AccessLevel),
                dbController.CreateParameter("isMonoPrintPermitted", group.JobAuthorizationSettings.IsMonoPrintPermitted),
                dbController.CreateParameter("isColorPrintPermitted", group.JobAuthorizationSettings.IsColorPrintPermitted),
                dbController.CreateParameter("isMonoCopyPermitted", group.JobAuthorizationSettings.IsMonoCopyPermitted),
                dbController.CreateParameter("isSingleColorCopyPermitted", group.JobAuthorizationSettings.IsSingleColorCopyPermitted),
                dbController.CreateParameter("isFullColorCopyPermitted", group.JobAuthorizationSettings.IsFullColorCopyPermitted),
                dbController.CreateParameter("isSendPermitted", group.JobAuthorizationSettings.IsSendPermitted),
                dbController.CreateParameter("isFaxTxPermitted", group.JobAuthorizationSettings.IsFaxTxPermitted),
                dbController.CreateParameter("isStoringInBoxPermitted", group.JobAuthorizationSettings.IsStoringInBoxPermitted),
                dbController.CreateParameter("isStoringInMemoryPermitted", group.JobAuthorizationSettings.IsStoringInMemoryPermitted),
                dbController.CreateParameter("duplexRestriction", group.JobAuthorizationSettings.DuplexRestriction),
                dbController.CreateParameter("combineRestriction", group.JobAuthorizationSettings.CombineRestriction),
                dbController.CreateParameter("ecoPrintRestriction", group.JobAuthorizationSettings.EcoPrintRestriction)
            };
        }

        /// <summary>
        /// isGroupEnabled is nullable, and a null is handed to CreateParameter unchanged. Apart
        /// from deviceId, the names here are snake_case, unlike the camelCase of the group
        /// parameters.
        /// </summary>
        internal static IDbDataParameter[] CreateNetworkGroupSettingsDbParams(IDbController dbController, string deviceId, bool? isGroupEnabled)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("enable_group_authorization",isGroupEnabled)
            };
        }
        #endregion NetworkGroupParams

        #region AuthenticationSettings
        /// <summary>
        /// Flattens DeviceAuthenticationSettings, including its nested NetworkUserProperties, into
        /// a single list. Parameter names follow the stored field names rather than the property
        /// names; for example, AuthStatusAfterPrint goes in as auth_status_printing and
        /// MyJobBatchOutput as job_batch_output. A null NetworkUserProperties makes the build throw
        /// partway through the array.
        /// </summary>
        internal static IDbDataParameter[] CreateAuthenticationSettingsDbParams(IDbController dbController, string deviceId, DeviceAuthenticationSettings settings)
        {
            // Only PasswordLoginType is cast, to int?, which keeps a null value as null while
            // passing a number otherwise. All other values go to CreateParameter without
            // conversion.
            return new[]
            {
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("authentication_type",settings.AuthenticationType),
                dbController.CreateParameter("domain_name",settings.DomainName),
                dbController.CreateParameter("authentication_server_type",settings.ServerType),
                dbController.CreateParameter("server_name",settings.ServerName),
                dbController.CreateParameter("port_number",settings.PortNumber),
                dbController.CreateParameter("permit_unknown_job",settings.PermitUnknownJob),
                dbController.CreateParameter("local_authorization",settings.LocalAuthorization),
                dbController.CreateParameter("guest_authorization",settings.GuestAuthorization),
                dbController.CreateParameter("domain_server_configuration",settings.DomainServerConf),
                dbController.CreateParameter("simple_login",settings.SimpleLogin),
                dbController.CreateParameter("pin_login",settings.PinLogin),
                dbController.CreateParameter("keyboard_login",settings.KeyboardLogin),
                dbController.CreateParameter("password_login",(int?)settings.PasswordLoginType),
                dbController.CreateParameter("default_domain_name_index",settings.DefaultDomainNameIndex),
                dbController.CreateParameter("get_network_user_prop",settings.NetworkUserProperties.ObtainNetworkUserProperty),
                dbController.CreateParameter("ldap_server_name",settings.NetworkUserProperties.LDAPServerName),
                dbController.CreateParameter("ldap_port_number",settings.NetworkUserProperties.LDAPPortNumber),
                dbController.CreateParameter("search_timeout",settings.NetworkUserProperties.SearchTimeout),
                dbController.CreateParameter("ldap_ecryption",settings.NetworkUserProperties.LDAPEcryption),
                dbController.CreateParameter("ldap_authentication_type",settings.NetworkUserProperties.LdapAuthenticationType),
                dbController.CreateParameter("name_1",settings.NetworkUserProperties.Name1),
                dbController.CreateParameter("name_2",settings.NetworkUserProperties.Name2),
                dbController.CreateParameter("email_address",settings.NetworkUserProperties.EmailAddress),
                dbController.CreateParameter("is_device_not_manage_by_admin",settings.IsDeviceNotManageByAdmin),
                dbController.CreateParameter("job_batch_output",settings.MyJobBatchOutput),
                dbController.CreateParameter("auth_status_printing",settings.AuthStatusAfterPrint),
                dbController.CreateParameter("pincode_numprints",settings.PinAndNumberOfPrints),
                dbController.CreateParameter("register_login_network_user",settings.RegisterLoginNetworkUser),
                dbController.CreateParameter("delete_old_network_user",settings.DeleteOldNetworkUser),
                dbController.CreateParameter("expiration_setting",settings.ExpirationSetting),
                dbController.CreateParameter("network_user_validity_period",settings.NetworkUserValidityPeriod),
                dbController.CreateParameter("permit_print_black_and_white",settings.PermitPrintBlackAndWhite),
                dbController.CreateParameter("permit_print_full_color",settings.PermitPrintFullColor),
                dbController.CreateParameter("permit_copy_black_and_white",settings.PermitCopyBlackAndWhite),
                dbController.CreateParameter("permit_copy_single_color",settings.PermitCopySingleColor),
                dbController.CreateParameter("permit_copy_full_color",settings.PermitCopyFullColor),
                dbController.CreateParameter("permit_send",settings.PermitSend),
                dbController.CreateParameter("permit_fax_send",settings.PermitFaxSend),
                dbController.CreateParameter("permit_storing_in_box",settings.PermitStoringInBox),
                dbController.CreateParameter("permit_storing_in_memory",settings.PermitStoringInMemory),
                dbController.CreateParameter("permit_copy_print_duplex",settings.PermitCopyPrintDuplex),
                dbController.CreateParameter("permit_copy_print_combine",settings.PermitCopyPrintCombine),
                dbController.CreateParameter("permit_copy_print_ecoprint",settings.PermitCopyPrintEcoPrint)
            };
        }
        #endregion AuthenticationSettings
        #region DeviceDomains

        /// <summary>
        /// The domain name and its two authentication servers arrive as separate strings rather
        /// than as a model, so each domain needs its own parameter set. Null values are handed to
        /// CreateParameter as they are.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceDomainParams(IDbController dbController, string deviceId, string domainName, string authServer1, string authServer2)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("name",domainName),
                dbController.CreateParameter("auth_server_1",authServer1),
                dbController.CreateParameter("auth_server_2",authServer2)
            };
        }
        #endregion
    }
}
