/*
 * Produces Firebird SQL statement text for per-device storage: simple login keys, device users,
 * password and lockout policy, authentication settings and domains, and network groups. Every
 * statement here is scoped to one device through @deviceId, and no method opens a connection or
 * runs anything. Some statements are written inline, while others come from DeviceSql2 members,
 * including two methods there that build network-group delete text from a set of ids. Login keys
 * and authentication domains offer only a device-wide DELETE and a per-row INSERT. Single-row
 * settings use Firebird's UPDATE OR INSERT ... MATCHING to keep one row per device.
 */
using DeviceQueries2;
using System.Collections.Generic;

namespace DeviceQueries
{
    /// <summary>
    /// Supplies Firebird SQL text for per-device user, login-key, policy, authentication and
    /// network-group storage. Each override only returns a statement; the caller binds the
    /// @-parameters, and every parameter name must match the placeholder exactly.
    /// </summary>
    sealed internal class FirebirdDeviceQueryProvider : QueryProviderBase, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
    {
        /// <summary>
        /// Lists every simple login key of one device with its display and login attributes, but
        /// without login_password. Passwords are read only through
        /// SelectSimpleLoginKeyPasswordsSql, for ids the caller picks.
        /// </summary>
        public override string SelectSimpleLoginKeysSql()
        {
            // There is no ORDER BY, so rows come back in no guaranteed order. A device with no
            // keys yields an empty result, not an error.
            return @"
            SELECT ""id""
                  ,""icon_id""
                  ,""name""
                  ,""authentication_mode""
                  ,""login_user_name""
                  ,""login_user_name_id""
                  ,""is_password_login""
                  ,""is_local_default_admin"" FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// Reads the stored passwords of selected login keys, returning id beside login_password so
        /// each password can be paired with the key row fetched by SelectSimpleLoginKeysSql.
        /// </summary>
        public override string SelectSimpleLoginKeyPasswordsSql()
        {
            // Both conditions apply, so an id in @ids that belongs to another device matches
            // nothing, and the result can have fewer rows than ids supplied. How the list in @ids
            // is expanded into the IN clause is left to the binding layer.
            return @"
            SELECT ""id""
                  ,""login_password""
            FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId AND ""id"" in (@ids)";
        }

        public override string InsertSimpleLoginKeySql()
        {
            // Columns and VALUES are paired by position, so a column added to one list must go at
            // the same place in the other. Only @deviceId is camel case; every other placeholder
            // repeats its column name.
            return @"
                INSERT INTO ""DeviceSimpleLoginKey""
                   (""device_id""
                   ,""id""
                   ,""icon_id""
                   ,""name""
                   ,""authentication_mode""
                   ,""login_user_name""
                   ,""login_password""
                   ,""login_user_name_id""
                   ,""is_password_login""
                   ,""is_local_default_admin"")
                VALUES
                   (@deviceId
                   ,@id
                   ,@icon_id
                   ,@name
                   ,@authentication_mode
                   ,@login_user_name
                   ,@login_password
                   ,@login_user_name_id
                   ,@is_password_login
                   ,@is_local_default_admin)";
        }

        /// <summary>
        /// Removes every login key of a device at once. No statement in this class updates or
        /// deletes a single key, so changing a device's key set means running this and then
        /// InsertSimpleLoginKeySql for each key that should remain.
        /// </summary>
        public override string DeleteSimpleLoginKeysSql()
        {
            return "DELETE FROM \"DeviceSimpleLoginKey\" WHERE \"device_id\" = @deviceId";
        }

        /// <summary>
        /// Returns DeviceSql2.UserDelete unchanged; its filter and parameter names are defined by
        /// that text, not in this class.
        /// </summary>
        public override string DeleteDeviceUsersSql()
        {
            return DeviceSql2.UserDelete;
        }

        /// <summary>
        /// Inserts one device-user row with its login, identity, authentication, default-screen,
        /// restriction and power-user fields.
        /// </summary>
        public override string InsertDeviceUserSql()
        {
            // Placeholder names repeat the column names letter for letter, including spellings
            // such as def_appl_enbaled and pwr_user_adddress_book. Renaming only the column, or
            // only the placeholder, breaks either the statement or the parameter binding.
            return @"
                INSERT INTO ""DeviceUsers""
                   (""device_id""
                   ,""login""
                   ,""name""
                   ,""name_kana""
                   ,""pass""
                   ,""email""
                   ,""domain_name""
                   ,""authentication_type""
                   ,""group_id""
                   ,""ldap_full_name""
                   ,""cloud_user_name""
                   ,""oauth2_user_name""
                   ,""oauth2_password""
                   ,""allow_admin_access""
                   ,""allow_admin_access_enabled""
                   ,""account_code""
                   ,""account_id""
                   ,""language""
                   ,""def_language_setting""
                   ,""keyboard_language""
                   ,""def_screen""
                   ,""def_screen_setting""
                   ,""def_address_book""
                   ,""def_screen_for_send_fax""
                   ,""id_card_information""
                   ,""def_screen_favorites_appl""
                   ,""def_application""
                   ,""def_appl_enbaled""
                   ,""restr_print""
                   ,""restr_print_color""
                   ,""restr_copy""
                   ,""restr_copy_color""
                   ,""restr_copy_full_color""
                   ,""restr_fax_tx""
                   ,""restr_send""
                   ,""restr_store_in_box""
                   ,""restr_store_in_memory""
                   ,""restr_duplex""
                   ,""restr_combine""
                   ,""restr_eco_print""
                   ,""is_id_card_activated""
                   ,""is_default_admin""
                   ,""is_default_device_admin""
                   ,""pwr_user_paper_setting""
                   ,""pwr_user_adddress_book""
                   ,""pwr_user_job_acc_info""
                   ,""pwr_user_network_setting""
                   ,""pwr_user_basic_setting""
                   ,""pwr_user_advanced_setting"")
                VALUES
                   (@deviceId
                   ,@login
                   ,@name
                   ,@name_kana
                   ,@pass
                   ,@email
                   ,@domain_name
                   ,@authentication_type
                   ,@group_id
                   ,@ldap_full_name
                   ,@cloud_user_name
                   ,@oauth2_user_name
                   ,@oauth2_password
                   ,@allow_admin_access
                   ,@allow_admin_access_enabled
                   ,@account_code
                   ,@account_id
                   ,@language
                   ,@def_language_setting
                   ,@keyboard_language
                   ,@def_screen
                   ,@def_screen_setting
                   ,@def_address_book
                   ,@def_screen_for_send_fax
                   ,@id_card_information
                   ,@def_screen_favorites_appl
                   ,@def_application
                   ,@def_appl_enbaled
                   ,@restr_print
                   ,@restr_print_color
                   ,@restr_copy
                   ,@restr_copy_color
                   ,@restr_copy_full_color
                   ,@restr_fax_tx
                   ,@restr_send
                   ,@restr_store_in_box
                   ,@restr_store_in_memory
                   ,@restr_duplex
                   ,@restr_combine
                   ,@restr_eco_print
                   ,@is_id_card_activated
                   ,@is_default_admin
                   ,@is_default_device_admin
                   ,@pwr_user_paper_setting
                   ,@pwr_user_adddress_book
                   ,@pwr_user_job_acc_info
                   ,@pwr_user_network_setting
                   ,@pwr_user_basic_setting
                   ,@pwr_user_advanced_setting)";
        }

        /// <summary>
        /// Returns DeviceSql2.UsersWithoutDefaultDeviceAdminsSelect unchanged; this class adds
        /// nothing to that text.
        /// </summary>
        public override string SelectDeviceUsersWithoutDefaultDeviceAdminsSql()
        {
            return DeviceSql2.UsersWithoutDefaultDeviceAdminsSelect;
        }

        /// <summary>
        /// Returns DeviceSql2.UserCredentialsByLoginsSelect; the parameters to bind are the ones
        /// named in that text.
        /// </summary>
        public override string SelectDeviceUserPasswordsByLoginsSql()
        {
            return DeviceSql2.UserCredentialsByLoginsSelect;
        }

        /// <summary>
        /// Returns DeviceSql2.UserLoginSummarySelect as is.
        /// </summary>
        public override string SelectDeviceUserLoginSummariesSql()
        {
            return DeviceSql2.UserLoginSummarySelect;
        }

        /// <summary>
        /// Returns DeviceSql2.UserByLoginSelect as is; how many rows one login can match is decided
        /// by that text.
        /// </summary>
        public override string SelectDeviceUserByLoginSql()
        {
            return DeviceSql2.UserByLoginSelect;
        }

        public override string UpsertPasswordPolicySql()
        {
            // MATCHING names the column used to find the existing row. On update, each listed
            // column is overwritten with its parameter, so a null parameter replaces a stored
            // value.
            return @"UPDATE OR INSERT INTO ""DeviceUserPasswordSettings""
                   (""device_id""
                   ,""use_password_policy""
                   ,""maximum_password_age""
                   ,""minimum_password_length""
                   ,""no_more_two_identical_chars""
                   ,""reject_common_passwords""
                   ,""one_uppercase""
                   ,""one_lowercase""
                   ,""one_number""
                   ,""one_symbol"")
             VALUES
                   (@deviceId
                   ,@use_password_policy
                   ,@maximum_password_age
                   ,@minimum_password_length
                   ,@no_more_two_identical_chars
                   ,@reject_common_passwords
                   ,@one_uppercase
                   ,@one_lowercase
                   ,@one_number
                   ,@one_symbol)
            MATCHING (""device_id"")";
        }

        /// <summary>
        /// Reads the whole policy row with SELECT *, so the result also carries device_id and any
        /// column later added to the table. Map columns by name, not by position. No row means the
        /// device has no stored policy.
        /// </summary>
        public override string SelectPasswordPolicySql()
        {
            return "SELECT * FROM \"DeviceUserPasswordSettings\" WHERE \"device_id\" = @deviceId";
        }

        /// <summary>
        /// Stores lockout settings as one row per device, with the same UPDATE OR INSERT ...
        /// MATCHING pattern as UpsertPasswordPolicySql.
        /// </summary>
        public override string UpsertLockoutSettingsSql()
        {
            // Example: a first call with @deviceId 7 inserts a row. A second call with @deviceId 7
            // and @retries 5 updates enable, retries, duration and target on that same row instead
            // of adding another.
            return @"
            UPDATE OR INSERT INTO ""DeviceUserLockoutSettings""
                   (""device_id""
                   ,""enable""
                   ,""retries""
                   ,""duration""
                   ,""target"")
             VALUES
                   (@deviceId
                   ,@enable
                   ,@retries
                   ,@duration
                   ,@target)
            MATCHING (""device_id"")";
        }

        /// <summary>
        /// Like SelectPasswordPolicySql, returns all columns of the device's lockout row, or no row
        /// if none was stored.
        /// </summary>
        public override string SelectLockoutSettingsSql()
        {
            return "SELECT * FROM \"DeviceUserLockoutSettings\" WHERE \"device_id\" = @deviceId";
        }

        /// <summary>
        /// Returns DeviceSql2.UsersByIdsSelect; how a list of ids is bound is fixed by that text.
        /// </summary>
        public override string SelectDeviceUsersByIdsSql()
        {
            return DeviceSql2.UsersByIdsSelect;
        }

        /// <summary>
        /// This and the following overrides are internal rather than public, so only code in the
        /// same assembly can reach them. Each returns either a DeviceSql2 member or inline text.
        /// </summary>
        internal override string SelectNetworkGroupsSql()
        {
            return DeviceSql2.NetworkGroupSelect;
        }

        /// <summary>
        /// Returns DeviceSql2.NetworkGroupUpsert as is.
        /// </summary>
        internal override string UpsertNetworkGroupSql()
        {
            return DeviceSql2.NetworkGroupUpsert;
        }

        /// <summary>
        /// Builds its text from the ids in p by calling DeviceSql2.DeleteNetworkGroupsByIds. The
        /// returned string therefore depends on the argument and is produced on every call rather
        /// than read from a constant.
        /// </summary>
        internal override string DeleteNetworkGroupsByIdsSql(IEnumerable<uint> p)
        {
            return DeviceSql2.DeleteNetworkGroupsByIds(p);
        }

        /// <summary>
        /// Passes p to DeviceSql2.DeleteNetworkGroupsExcept and returns the result; the filter, and
        /// what an empty p produces, are decided by that method.
        /// </summary>
        internal override string DeleteNetworkGroupsExceptSql(IEnumerable<uint> p)
        {
            return DeviceSql2.DeleteNetworkGroupsExcept(p);
        }

        /// <summary>
        /// Removes every network group of a device without reference to ids, so unlike the two
        /// methods above it needs no id list.
        /// </summary>
        internal override string DeleteAllNetworkGroupsSql()
        {
            return @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// Reads one device's authentication settings together with its enable_group_authorization
        /// flag in a single query.
        /// </summary>
        internal override string SelectAuthenticationSettingSql()
        {
            // The LEFT JOIN keeps the authentication row when the device has no
            // DeviceNetworkGroupSetting row; enable_group_authorization is then null. A device
            // with no authentication row returns nothing. The selected columns are unqualified, so
            // each must exist in only one of the two tables or its name becomes ambiguous.
            // device_id exists in both and is qualified in ON and WHERE.
            return @"SELECT                 
                 ""authentication_type""
                ,""domain_name""                
                ,""authentication_server_type""
                ,""server_name""
                ,""port_number""
                ,""permit_unknown_job""
                ,""local_authorization""
                ,""guest_authorization""
                ,""simple_login""
                ,""pin_login""
                ,""keyboard_login""
                ,""password_login""
                ,""default_domain_name_index""
                ,""get_network_user_prop""
                ,""ldap_server_name""
                ,""ldap_port_number""
                ,""search_timeout""
                ,""ldap_ecryption""
                ,""ldap_authentication_type""
                ,""name_1""
                ,""name_2""
                ,""email_address""
                ,""domain_server_configuration""
                ,""enable_group_authorization""
                ,""is_device_not_manage_by_admin""
                ,""job_batch_output""
                ,""auth_status_printing""
                ,""pincode_numprints""
                ,""register_login_network_user""
                ,""delete_old_network_user""
                ,""expiration_setting""
                ,""network_user_validity_period""
                ,""permit_print_black_and_white""
                ,""permit_print_full_color""
                ,""permit_copy_black_and_white""
                ,""permit_copy_single_color""
                ,""permit_copy_full_color""
                ,""permit_send""
                ,""permit_fax_send""
                ,""permit_storing_in_box""
                ,""permit_storing_in_memory""
                ,""permit_copy_print_duplex""
                ,""permit_copy_print_combine""
                ,""permit_copy_print_ecoprint""
                ,""guest_print_black_and_white""
                ,""guest_print_full_color""
                ,""guest_copy_black_and_white""
                ,""guest_copy_single_color""
                ,""guest_copy_full_color""
                ,""guest_send""
                ,""guest_fax_send""
                ,""guest_storing_in_box""
                ,""guest_storing_in_memory""
                ,""guest_copy_print_duplex""
                ,""guest_copy_print_combine""
                ,""guest_copy_print_ecoprint""
            FROM ""DeviceAuthenticationSetting"" AS ""da"" 
                LEFT JOIN ""DeviceNetworkGroupSetting"" AS ""dns"" ON ""dns"".""device_id"" = ""da"".""device_id""
            WHERE ""da"".""device_id"" = @deviceId";
        }

        /// <summary>
        /// Creates the device's authentication-settings row. enable_group_authorization is not
        /// among its columns, because that value lives in DeviceNetworkGroupSetting and is written
        /// by the network-group-setting statements.
        /// </summary>
        internal override string InsertAuthenticationSettingSql()
        {
            // Columns and VALUES pair by position, so keep both lists in the same order. A setting
            // that must be saved and read back also needs adding to UpdateAuthenticationSettingSql
            // and SelectAuthenticationSettingSql.
            return @"INSERT INTO ""DeviceAuthenticationSetting""
               (""device_id""
               ,""authentication_type""
               ,""domain_name""
               ,""authentication_server_type""
               ,""server_name""
               ,""port_number""
               ,""permit_unknown_job""
               ,""local_authorization""
               ,""guest_authorization""
               ,""simple_login""
               ,""pin_login""
               ,""keyboard_login""
               ,""password_login""
               ,""default_domain_name_index""
               ,""get_network_user_prop""
               ,""ldap_server_name""
               ,""ldap_port_number""
               ,""search_timeout""
               ,""ldap_ecryption""
               ,""ldap_authentication_type""
               ,""name_1""
               ,""name_2""
               ,""email_address""
               ,""domain_server_configuration""
               ,""is_device_not_manage_by_admin""
               ,""job_batch_output""
               ,""auth_status_printing""
               ,""pincode_numprints""
               ,""register_login_network_user""
               ,""delete_old_network_user""
               ,""expiration_setting""
               ,""network_user_validity_period""
               ,""permit_print_black_and_white""
               ,""permit_print_full_color""
               ,""permit_copy_black_and_white""
               ,""permit_copy_single_color""
               ,""permit_copy_full_color""
               ,""permit_send""
               ,""permit_fax_send""
               ,""permit_storing_in_box""
               ,""permit_storing_in_memory""
               ,""permit_copy_print_duplex""
               ,""permit_copy_print_combine""
               ,""permit_copy_print_ecoprint""
               ,""guest_print_black_and_white""
               ,""guest_print_full_color""
               ,""guest_copy_black_and_white""
               ,""guest_copy_single_color""
               ,""guest_copy_full_color""
               ,""guest_send""
               ,""guest_fax_send""
               ,""guest_storing_in_box""
               ,""guest_storing_in_memory""
               ,""guest_copy_print_duplex""
               ,""guest_copy_print_combine""
               ,""guest_copy_print_ecoprint"")

         VALUES
               (@deviceId
               ,@authentication_type
               ,@domain_name
               ,@authentication_server_type
               ,@server_name
               ,@port_number
               ,@permit_unknown_job
               ,@local_authorization
               ,@guest_authorization
               ,@simple_login
               ,@pin_login
               ,@keyboard_login
               ,@password_login
               ,@default_domain_name_index
               ,@get_network_user_prop
               ,@ldap_server_name
               ,@ldap_port_number
               ,@search_timeout
               ,@ldap_ecryption
               ,@ldap_authentication_type
               ,@name_1
               ,@name_2
               ,@email_address
               ,@domain_server_configuration
               ,@is_device_not_manage_by_admin
               ,@job_batch_output
               ,@auth_status_printing
               ,@pincode_numprints
               ,@register_login_network_user
               ,@delete_old_network_user
               ,@expiration_setting
               ,@network_user_validity_period
               ,@permit_print_black_and_white
               ,@permit_print_full_color
               ,@permit_copy_black_and_white
               ,@permit_copy_single_color
               ,@permit_copy_full_color
               ,@permit_send
               ,@permit_fax_send
               ,@permit_storing_in_box
               ,@permit_storing_in_memory
               ,@permit_copy_print_duplex
               ,@permit_copy_print_combine
               ,@permit_copy_print_ecoprint
               ,@guest_print_black_and_white
               ,@guest_print_full_color
               ,@guest_copy_black_and_white
               ,@guest_copy_single_color
               ,@guest_copy_full_color
               ,@guest_send
               ,@guest_fax_send
               ,@guest_storing_in_box
               ,@guest_storing_in_memory
               ,@guest_copy_print_duplex
               ,@guest_copy_print_combine
               ,@guest_copy_print_ecoprint)";
        }

        internal override string UpdateAuthenticationSettingSql()
        {
            // The SET list leaves out is_device_not_manage_by_admin, which
            // InsertAuthenticationSettingSql does write, so that column keeps its stored value.
            // Every other listed column is replaced, null parameters included.
            return @"UPDATE ""DeviceAuthenticationSetting""
               SET
                   ""authentication_type"" = @authentication_type
                  ,""domain_name"" = @domain_name
                  ,""authentication_server_type"" = @authentication_server_type
                  ,""server_name"" = @server_name
                  ,""port_number"" = @port_number
                  ,""permit_unknown_job"" = @permit_unknown_job
                  ,""local_authorization"" = @local_authorization
                  ,""guest_authorization"" = @guest_authorization
                  ,""simple_login"" = @simple_login
                  ,""pin_login"" = @pin_login
                  ,""keyboard_login"" = @keyboard_login
                  ,""password_login"" = @password_login
                  ,""default_domain_name_index"" = @default_domain_name_index
                  ,""get_network_user_prop"" = @get_network_user_prop
                  ,""ldap_server_name"" = @ldap_server_name
                  ,""ldap_port_number"" = @ldap_port_number
                  ,""search_timeout"" = @search_timeout
                  ,""ldap_ecryption"" = @ldap_ecryption
                  ,""ldap_authentication_type"" = @ldap_authentication_type
                  ,""name_1"" = @name_1
                  ,""name_2"" = @name_2
                  ,""email_address"" = @email_address
                  ,""domain_server_configuration"" = @domain_server_configuration
                  ,""job_batch_output"" = @job_batch_output
                  ,""auth_status_printing"" = @auth_status_printing
                  ,""pincode_numprints"" = @pincode_numprints
                  ,""register_login_network_user"" = @register_login_network_user
                  ,""delete_old_network_user"" = @delete_old_network_user
                  ,""expiration_setting"" = @expiration_setting
                  ,""network_user_validity_period"" = @network_user_validity_period
                  ,""permit_print_black_and_white"" = @permit_print_black_and_white
                  ,""permit_print_full_color"" = @permit_print_full_color
                  ,""permit_copy_black_and_white"" = @permit_copy_black_and_white
                  ,""permit_copy_single_color"" = @permit_copy_single_color
                  ,""permit_copy_full_color"" = @permit_copy_full_color
                  ,""permit_send"" = @permit_send
                  ,""permit_fax_send"" = @permit_fax_send
                  ,""permit_storing_in_box"" = @permit_storing_in_box
                  ,""permit_storing_in_memory"" = @permit_storing_in_memory
                  ,""permit_copy_print_duplex"" = @permit_copy_print_duplex
                  ,""permit_copy_print_combine"" = @permit_copy_print_combine
                  ,""permit_copy_print_ecoprint"" = @permit_copy_print_ecoprint
                  ,""guest_print_black_and_white"" = @guest_print_black_and_white
                  ,""guest_print_full_color"" = @guest_print_full_color
                  ,""guest_copy_black_and_white"" = @guest_copy_black_and_white
                  ,""guest_copy_single_color"" = @guest_copy_single_color
                  ,""guest_copy_full_color"" = @guest_copy_full_color
                  ,""guest_send"" = @guest_send
                  ,""guest_fax_send"" = @guest_fax_send
                  ,""guest_storing_in_box"" = @guest_storing_in_box
                  ,""guest_storing_in_memory"" = @guest_storing_in_memory
                  ,""guest_copy_print_duplex"" = @guest_copy_print_duplex
                  ,""guest_copy_print_combine"" = @guest_copy_print_combine
                  ,""guest_copy_print_ecoprint"" = @guest_copy_print_ecoprint

             WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// Returns DeviceSql2.AuthenticationSettingUpsert unchanged; which columns it writes is set
        /// by that text, not by the insert and update lists above.
        /// </summary>
        internal override string UpsertAuthenticationSettingSql()
        {
            return DeviceSql2.AuthenticationSettingUpsert;
        }

        /// <summary>
        /// Removes only the device's authentication-settings row; the DeviceNetworkGroupSetting row
        /// is removed separately by DeleteNetworkGroupSettingSql.
        /// </summary>
        internal override string DeleteAuthenticationSettingSql()
        {
            return @"DELETE FROM ""DeviceAuthenticationSetting""
            WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// Reads the single enable_group_authorization flag of a device; no row means the setting
        /// was never stored for it.
        /// </summary>
        internal override string SelectNetworkGroupSettingSql()
        {
            return @"SELECT
                ""enable_group_authorization""
            FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// Pairs with UpdateNetworkGroupSettingSql: this creates the device's row, while the update
        /// changes an existing one and affects no row when it is missing.
        /// </summary>
        internal override string InsertNetworkGroupSettingSql()
        {
            return @"INSERT INTO ""DeviceNetworkGroupSetting""
            (""device_id""
            ,""enable_group_authorization"")
            VALUES
            (@deviceId
            ,@enable_group_authorization)";
        }

        internal override string UpdateNetworkGroupSettingSql()
        {
            return @"UPDATE ""DeviceNetworkGroupSetting""
            SET 
                ""enable_group_authorization"" = @enable_group_authorization
            WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// After this runs, SelectAuthenticationSettingSql still returns the authentication row,
        /// but with a null enable_group_authorization through its LEFT JOIN.
        /// </summary>
        internal override string DeleteNetworkGroupSettingSql()
        {
            return @"DELETE FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// Returns DeviceSql2.NetworkGroupSettingUpsert unchanged.
        /// </summary>
        internal override string UpsertNetworkGroupSettingSql()
        {
            return DeviceSql2.NetworkGroupSettingUpsert;
        }

        /// <summary>
        /// Lists the authentication domains of a device, each with a name and two server columns,
        /// in no guaranteed order.
        /// </summary>
        internal override string SelectAuthenticationDomainsSql()
        {
            return @"SELECT ""name""
                     ,""auth_server_1""
                     ,""auth_server_2""
            FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";
        }

        /// <summary>
        /// Adds one domain per call, so a list of domains takes one execution per entry.
        /// </summary>
        internal override string InsertAuthenticationDomainSql()
        {
            return @"INSERT INTO ""DeviceAuthenticationDomain""
            (""device_id""
            ,""name""
            ,""auth_server_1""
            ,""auth_server_2"")
            VALUES
            (@deviceId
            ,@name
            ,@auth_server_1
            ,@auth_server_2)";
        }

        /// <summary>
        /// Clears every domain of the device. With no per-domain update or delete here, replacing a
        /// domain list means this delete followed by InsertAuthenticationDomainSql for each domain.
        /// Running both inside one transaction keeps a failed insert from leaving the device with
        /// no domains.
        /// </summary>
        internal override string DeleteAuthenticationDomainsSql()
        {
            return @"DELETE FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";
        }
    }
}
