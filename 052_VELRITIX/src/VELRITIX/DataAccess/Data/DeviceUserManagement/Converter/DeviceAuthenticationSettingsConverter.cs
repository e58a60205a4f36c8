/*
 * Maps data-reader rows to device authentication settings and to authentication domain properties.
 * Two private factories each turn the reader's current row into one object by reading named
 * columns. The three internal methods hand a factory to DataReaderMapper, either for every row
 * through ReadAll or for the first one through ReadFirst. The settings factory reads its columns
 * through the nullable helper extensions and fills a nested NetworkUserProperties object. It also
 * sets two values that come from no column of their own.
 */
using DeviceQueries2;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Converter
{
#nullable disable
    /// <summary>
    /// Class that converts the ADO.NET Objects to CA object specific to Device Authentication
    /// </summary>
    public sealed class DeviceAuthenticationSettingsConverter
    {
        /// <summary>
        /// Create Device Authentication Settings object.
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Device Authentication Settings object</returns>
        private static DeviceAuthenticationSettings CreateDeviceAuthenticationSettings(IDataReader dataReader)
        {
            // Builds one settings object from the reader's current row, fetching each value by
            // column name, so the order of columns in the query does not matter here.
            DeviceAuthenticationSettings deviceAuthenticationSettings = new DeviceAuthenticationSettings();
            // authentication_type and authentication_server_type are turned into their enum types
            // by GetEnumNullable rather than kept as raw numbers.
            deviceAuthenticationSettings.AuthenticationType = dataReader.GetEnumNullable<DeviceAuthenticationType>("authentication_type");
            deviceAuthenticationSettings.DomainName = dataReader.GetStringNullable("domain_name");
            deviceAuthenticationSettings.ServerType = dataReader.GetEnumNullable<DeviceAuthenticationServerType>("authentication_server_type");
            deviceAuthenticationSettings.ServerName = dataReader.GetStringNullable("server_name");
            deviceAuthenticationSettings.PortNumber = dataReader.GetIntNullable("port_number");
            // PortNumberAvailable is set to true unconditionally, whether or not port_number held
            // a value.
            deviceAuthenticationSettings.PortNumberAvailable = true;
            deviceAuthenticationSettings.PermitUnknownJob = dataReader.GetBooleanNullable("permit_unknown_job");
            deviceAuthenticationSettings.LocalAuthorization = dataReader.GetBooleanNullable("local_authorization");
            deviceAuthenticationSettings.GuestAuthorization = dataReader.GetBooleanNullable("guest_authorization");
            deviceAuthenticationSettings.DomainServerConf = dataReader.GetBooleanNullable("domain_server_configuration");
            deviceAuthenticationSettings.GroupAuthorization = dataReader.GetBooleanNullable("enable_group_authorization");
            deviceAuthenticationSettings.SimpleLogin = dataReader.GetBooleanNullable("simple_login");
            deviceAuthenticationSettings.PinLogin = dataReader.GetBooleanNullable("pin_login");
            deviceAuthenticationSettings.KeyboardLogin = dataReader.GetBooleanNullable("keyboard_login");
            // The password_login column feeds PasswordLoginType; the next line reads the separate
            // PasswordLogin property instead.
            deviceAuthenticationSettings.PasswordLoginType = dataReader.GetEnumNullable<PasswordLoginType>("password_login");
            // This has to stay after the KeyboardLogin assignment because it reads that value. It
            // tests presence, not truth: a keyboard_login value of false still counts. The result
            // is false only when both KeyboardLogin and PasswordLogin lack a value.
            deviceAuthenticationSettings.IsICCardActivated = deviceAuthenticationSettings.KeyboardLogin.HasValue || deviceAuthenticationSettings.PasswordLogin.HasValue;
            // The default domain index is kept as a raw nullable int; it is not matched here
            // against the list that ReadDomainPropertiesList returns.
            deviceAuthenticationSettings.DefaultDomainNameIndex = dataReader.GetIntNullable("default_domain_name_index");
            deviceAuthenticationSettings.IsDeviceNotManageByAdmin = dataReader.GetBooleanNullable("is_device_not_manage_by_admin");
            // The batch output, post-print status, PIN-with-print-count and network-user
            // registration and expiry columns are copied one to one, with the validity period as a
            // nullable int.
            deviceAuthenticationSettings.MyJobBatchOutput = dataReader.GetBooleanNullable("job_batch_output");
            deviceAuthenticationSettings.AuthStatusAfterPrint = dataReader.GetBooleanNullable("auth_status_printing");
            deviceAuthenticationSettings.PinAndNumberOfPrints = dataReader.GetBooleanNullable("pincode_numprints");
            deviceAuthenticationSettings.RegisterLoginNetworkUser = dataReader.GetBooleanNullable("register_login_network_user");
            deviceAuthenticationSettings.DeleteOldNetworkUser = dataReader.GetBooleanNullable("delete_old_network_user");
            deviceAuthenticationSettings.ExpirationSetting = dataReader.GetBooleanNullable("expiration_setting");
            deviceAuthenticationSettings.NetworkUserValidityPeriod = dataReader.GetIntNullable("network_user_validity_period");
            // The permit_* columns are copied one to one. The three restriction values are
            // nullable forms of the same DuplexRestriction, CombineRestriction and
            // EcoPrintRestriction enums that NetworkGroupListLoader reads for each group.
            deviceAuthenticationSettings.PermitPrintBlackAndWhite = dataReader.GetBooleanNullable("permit_print_black_and_white");
            deviceAuthenticationSettings.PermitPrintFullColor = dataReader.GetBooleanNullable("permit_print_full_color");
            deviceAuthenticationSettings.PermitCopyBlackAndWhite = dataReader.GetBooleanNullable("permit_copy_black_and_white");
            deviceAuthenticationSettings.PermitCopySingleColor = dataReader.GetBooleanNullable("permit_copy_single_color");
            deviceAuthenticationSettings.PermitCopyFullColor = dataReader.GetBooleanNullable("permit_copy_full_color");
            deviceAuthenticationSettings.PermitSend = dataReader.GetBooleanNullable("permit_send");
            deviceAuthenticationSettings.PermitFaxSend = dataReader.GetBooleanNullable("permit_fax_send");
            deviceAuthenticationSettings.PermitStoringInBox = dataReader.GetBooleanNullable("permit_storing_in_box");
            deviceAuthenticationSettings.PermitStoringInMemory = dataReader.GetBooleanNullable("permit_storing_in_memory");
            deviceAuthenticationSettings.PermitCopyPrintDuplex = dataReader.GetEnumNullable<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.DuplexRestriction>("permit_copy_print_duplex");
            deviceAuthenticationSettings.PermitCopyPrintCombine = dataReader.GetEnumNullable<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.CombineRestriction>("permit_copy_print_combine");
            deviceAuthenticationSettings.PermitCopyPrintEcoPrint = dataReader.GetEnumNullable<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.EcoPrintRestriction>("permit_copy_print_ecoprint");
            // The guest_* columns repeat the same nine flags and three restrictions under
            // Guest-prefixed properties.
            deviceAuthenticationSettings.GuestPermitPrintBlackAndWhite = dataReader.GetBooleanNullable("guest_print_black_and_white");
            deviceAuthenticationSettings.GuestPermitPrintFullColor = dataReader.GetBooleanNullable("guest_print_full_color");
            deviceAuthenticationSettings.GuestPermitCopyBlackAndWhite = dataReader.GetBooleanNullable("guest_copy_black_and_white");
            deviceAuthenticationSettings.GuestPermitCopySingleColor = dataReader.GetBooleanNullable("guest_copy_single_color");
            deviceAuthenticationSettings.GuestPermitCopyFullColor = dataReader.GetBooleanNullable("guest_copy_full_color");
            deviceAuthenticationSettings.GuestPermitSend = dataReader.GetBooleanNullable("guest_send");
            deviceAuthenticationSettings.GuestPermitFaxSend = dataReader.GetBooleanNullable("guest_fax_send");
            deviceAuthenticationSettings.GuestPermitStoringInBox = dataReader.GetBooleanNullable("guest_storing_in_box");
            deviceAuthenticationSettings.GuestPermitStoringInMemory = dataReader.GetBooleanNullable("guest_storing_in_memory");
            deviceAuthenticationSettings.GuestPermitCopyPrintDuplex = dataReader.GetEnumNullable<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.DuplexRestriction>("guest_copy_print_duplex");
            deviceAuthenticationSettings.GuestPermitCopyPrintCombine = dataReader.GetEnumNullable<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.CombineRestriction>("guest_copy_print_combine");
            deviceAuthenticationSettings.GuestPermitCopyPrintEcoPrint = dataReader.GetEnumNullable<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.EcoPrintRestriction>("guest_copy_print_ecoprint");
            // A new NetworkUserProperties instance is assigned before the following lines write
            // into it, so each settings object gets its own.
            deviceAuthenticationSettings.NetworkUserProperties = new NetworkUserProperties();
            // get_network_user_prop and the LDAP server, port, timeout and attribute columns fill
            // only NetworkUserProperties; the top-level ServerName and PortNumber above come from
            // different columns.
            deviceAuthenticationSettings.NetworkUserProperties.ObtainNetworkUserProperty = dataReader.GetBooleanNullable("get_network_user_prop");
            deviceAuthenticationSettings.NetworkUserProperties.LDAPServerName = dataReader.GetStringNullable("ldap_server_name");
            deviceAuthenticationSettings.NetworkUserProperties.LDAPPortNumber = dataReader.GetIntNullable("ldap_port_number");
            deviceAuthenticationSettings.NetworkUserProperties.SearchTimeout = dataReader.GetIntNullable("search_timeout");
            // The column name ldap_ecryption is looked up exactly as spelled, so renaming it on
            // either side breaks this read.
            deviceAuthenticationSettings.NetworkUserProperties.LDAPEcryption = dataReader.GetEnumNullable<LDAPEncryption>("ldap_ecryption");
            deviceAuthenticationSettings.NetworkUserProperties.LdapAuthenticationType = dataReader.GetEnumNullable<LDAPAuthenticationType>("ldap_authentication_type");
            deviceAuthenticationSettings.NetworkUserProperties.Name1 = dataReader.GetStringNullable("name_1");
            deviceAuthenticationSettings.NetworkUserProperties.Name2 = dataReader.GetStringNullable("name_2");
            deviceAuthenticationSettings.NetworkUserProperties.EmailAddress = dataReader.GetStringNullable("email_address");
            return deviceAuthenticationSettings;
        }

        /// <summary>
        /// Create Device Authentication Domain Properties object.
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Device Authentication Domain Properties object</returns>
        private static DeviceAuthenticationDomainProperties CreateDeviceAuthenticationDomainProperty(IDataReader dataReader)
        {
            // Unlike the settings factory, this one uses GetOrdinal with the plain GetString for
            // its three columns name, auth_server_1 and auth_server_2, without the nullable
            // helpers.
            return new DeviceAuthenticationDomainProperties()
            {
                DomainNames = dataReader.GetString(dataReader.GetOrdinal("name")),
                AuthServer1 = dataReader.GetString(dataReader.GetOrdinal("auth_server_1")),
                AuthServer2 = dataReader.GetString(dataReader.GetOrdinal("auth_server_2"))
            };
        }

        /// <summary>
        /// Converts Device Authentication Settings
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>deviceauthentication settings</returns>
        internal static List<DeviceAuthenticationSettings> ReadSettingsList(IDataReader dataReader)
        {
            // Each row goes through CreateDeviceAuthenticationSettings and the results come back
            // as a list.
            return DataReaderMapper.ReadAll(dataReader, CreateDeviceAuthenticationSettings);
        }

        /// <summary>
        /// Converts Single Device Authentication Settings
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>deviceauthentication settings</returns>
        internal static DeviceAuthenticationSettings ReadSingleSettings(IDataReader dataReader)
        {
            // ReadFirst maps just the first row, for queries that are expected to yield one
            // settings row.
            return DataReaderMapper.ReadFirst(dataReader, CreateDeviceAuthenticationSettings);
        }

        /// <summary>
        /// Converts Device Authentication Domain Property
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device authentication domain properties</returns>
        internal static List<DeviceAuthenticationDomainProperties> ReadDomainPropertiesList(IDataReader dataReader)
        {
            // Same pattern for domain properties, each row going through
            // CreateDeviceAuthenticationDomainProperty.
            return DataReaderMapper.ReadAll(dataReader, CreateDeviceAuthenticationDomainProperty);
        }
    }
#nullable restore
}
