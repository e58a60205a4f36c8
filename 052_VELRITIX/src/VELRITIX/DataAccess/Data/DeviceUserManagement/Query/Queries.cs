/*
 * Holds the SQL text used to store and read per-device user-management data in SQL Server: simple
 * login keys, device users, network groups and their group-authorization switch, password policy,
 * account lockout, authentication settings and authentication domains. Every statement is scoped
 * by a @deviceId parameter. The caller binds that parameter and every other named placeholder, and
 * the names must match exactly: most tables use snake_case, while the network group statements use
 * camelCase. Several save statements are upserts, an UPDATE keyed on the device followed by IF
 * @@ROWCOUNT = 0 INSERT, so one round trip either changes the existing row or creates it.
 * Authentication settings are read through a join that brings in the group-authorization flag, but
 * that flag is written only by the network group setting statements.
 */
namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Query
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Has no behaviour of its own; its members are SQL strings and two string builders for the
    /// network group deletes, all internal to this assembly.
    /// </summary>
    internal class Queries
    {
        #region Simple Keys

        /// <summary>
        /// Lists the simple login keys of one device without the login_password column, so key
        /// lists can be loaded without reading secrets. The passwords are fetched separately by
        /// SelectSimpleKeysPasswords.
        /// </summary>
        internal const string SelectSimpleKeys = @"
            SELECT [id]
                  ,[icon_id]
                  ,[name]
                  ,[authentication_mode]
                  ,[login_user_name]
                  ,[login_user_name_id]
                  ,[is_password_login]
                  ,[is_local_default_admin] FROM [dbo].[DeviceSimpleLoginKey] WHERE [device_id] = @deviceId";

        internal const string SelectSimpleKeysPasswords = @"
            SELECT [id]
                  ,[login_password]
            FROM [DeviceSimpleLoginKey] WHERE [device_id] = @deviceId AND [id] in (@ids)";

        /// <summary>
        /// Inserts one key row with its password. The id is supplied by the caller and is not
        /// generated here, so the caller decides key identity. A second insert with the same device
        /// and id gives a second row unless the table forbids it.
        /// </summary>
        internal const string InsertSimpleKey = @"
                INSERT INTO [dbo].[DeviceSimpleLoginKey]
                   ([device_id]
                   ,[id]
                   ,[icon_id]
                   ,[name]
                   ,[authentication_mode]
                   ,[login_user_name]
                   ,[login_password]
                   ,[login_user_name_id]
                   ,[is_password_login]
                   ,[is_local_default_admin])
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

        /// <summary>
        /// Removes every simple login key of the device in one statement, whatever their ids. If
        /// the device has no keys, zero rows are affected and nothing fails.
        /// </summary>
        internal const string DeleteSimpleKeys = "DELETE FROM DeviceSimpleLoginKey WHERE device_id = @deviceId";

        #endregion

        #region Users

        internal static string SelectUserPasswords = @"SELECT
                [login],
                [pass]
              FROM [DeviceUsers]
              WHERE [device_id] = @deviceId AND
                [login] in (@logins)";

        /// <summary>
        /// Deletes all user rows of the device, including those flagged as default admins, since no
        /// flag is tested here.
        /// </summary>
        internal const string DeleteUsers = "DELETE FROM DeviceUsers WHERE device_id = @deviceId";

        /// <summary>
        /// Returns only login, name and is_default_admin for every user of the device, with no
        /// filter on either admin flag. This suits checks on who is the default admin without
        /// loading full user rows.
        /// </summary>
        internal const string GetUsersWithDefaultAdmin = @"SELECT [login]
                                                                 ,[name]
                                                                 ,[is_default_admin]
                                                           FROM DeviceUsers 
                                                           WHERE [device_id] = @deviceId";

        /// <summary>
        /// Returns full rows (SELECT *) for users of the device, leaving out those with
        /// is_default_device_admin set. The column set follows the table, so mapping code must cope
        /// with any columns the table has.
        /// </summary>
        internal const string GetUsers =
            "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND is_default_device_admin = 0";

        /// <summary>
        /// Looks up one user by device and login. The result is empty when the login is unknown,
        /// and holds more than one row only if the table allows duplicate logins for a device.
        /// </summary>
        internal const string GetUser = "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login = @login";

        /// <summary>
        /// Inserts one complete user row. Its parameter names repeat the column names exactly,
        /// including the spellings def_appl_enbaled and pwr_user_adddress_book, so a parameter
        /// object must use those same names or the binding fails.
        /// </summary>
        internal const string InsertUsers = @"
                INSERT INTO [DeviceUsers]
                   ([device_id]
                   ,[login]
                   ,[name]
                   ,[name_kana]
                   ,[pass]
                   ,[email]
                   ,[domain_name]
                   ,[authentication_type]
                   ,[group_id]
                   ,[ldap_full_name]
                   ,[cloud_user_name]
                   ,[oauth2_user_name]
                   ,[oauth2_password]
                   ,[allow_admin_access]
                   ,[allow_admin_access_enabled]
                   ,[account_code]
                   ,[account_id]
                   ,[language]
                   ,[def_language_setting]
                   ,[keyboard_language]
                   ,[def_screen]
                   ,[def_screen_setting]
                   ,[def_address_book]
                   ,[def_screen_for_send_fax]
                   ,[id_card_information]
                   ,[def_screen_favorites_appl]
                   ,[def_application]
                   ,[def_appl_enbaled]
                   ,[restr_print]
                   ,[restr_print_color]
                   ,[restr_copy]
                   ,[restr_copy_color]
                   ,[restr_copy_full_color]
                   ,[restr_fax_tx]
                   ,[restr_send]
                   ,[restr_store_in_box]
                   ,[restr_store_in_memory]
                   ,[restr_duplex]
                   ,[restr_combine]
                   ,[restr_eco_print]
                   ,[is_id_card_activated]
                   ,[is_default_admin]
                   ,[is_default_device_admin]
                   ,[pwr_user_paper_setting]
                   ,[pwr_user_adddress_book]
                   ,[pwr_user_job_acc_info]
                   ,[pwr_user_network_setting]
                   ,[pwr_user_basic_setting]
                   ,[pwr_user_advanced_setting])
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

        #endregion

        #region Network Groups

        internal const string InsertNetworkGroup = @"INSERT INTO [DeviceNetworkGroup]
               ([device_id]
               ,[network_group_id]
               ,[name]
               ,[access_level]
               ,[is_mono_print_permitted]
               ,[is_color_print_permitted]
               ,[is_mono_copy_permitted]
               ,[is_single_color_copy_permitted]
               ,[is_full_color_copy_permitted]
               ,[is_send_permitted]
               ,[is_fax_tx_permitted]
               ,[is_storing_in_box_permitted]
               ,[is_storing_in_memory_permitted]
               ,[duplex_restriction]
               ,[combine_restriction]
               ,[eco_print_restriction])
         VALUES
               (@deviceId
               ,@networkGroupId
               ,@name
               ,@accessLevel
               ,@isMonoPrintPermitted
               ,@isColorPrintPermitted
               ,@isMonoCopyPermitted
               ,@isSingleColorCopyPermitted
               ,@isFullColorCopyPermitted
               ,@isSendPermitted
               ,@isFaxTxPermitted
               ,@isStoringInBoxPermitted
               ,@isStoringInMemoryPermitted
               ,@duplexRestriction
               ,@combineRestriction
               ,@ecoPrintRestriction)";

        /// <summary>
        /// Updates one group, matched on both device_id and network_group_id. It uses the same
        /// camelCase parameters as InsertNetworkGroup. It affects zero rows when the group does not
        /// exist yet; SaveNetworkGroup handles that case with an INSERT.
        /// </summary>
        internal const string UpateNetworkGroup = @"UPDATE [DeviceNetworkGroup]
            SET  [device_id] = @deviceId
                ,[name] = @name
                ,[access_level] = @accessLevel
                ,[is_mono_print_permitted] = @isMonoPrintPermitted
                ,[is_color_print_permitted] = @isColorPrintPermitted
                ,[is_mono_copy_permitted] = @isMonoCopyPermitted
                ,[is_single_color_copy_permitted] = @isSingleColorCopyPermitted
                ,[is_full_color_copy_permitted] = @isFullColorCopyPermitted
                ,[is_send_permitted] = @isSendPermitted
                ,[is_fax_tx_permitted] = @isFaxTxPermitted
                ,[is_storing_in_box_permitted] = @isStoringInBoxPermitted
                ,[is_storing_in_memory_permitted] = @isStoringInMemoryPermitted
                ,[duplex_restriction] = @duplexRestriction
                ,[combine_restriction] = @combineRestriction
                ,[eco_print_restriction] = @ecoPrintRestriction
            WHERE [device_id] = @deviceId AND [network_group_id] = @networkGroupId";

        /// <summary>
        /// Deletes every network group of the device, with no id list. Use it where an empty id set
        /// would otherwise have to go to the builders below.
        /// </summary>
        internal const string DeleteAllNetworkGroups = @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId";

        internal static string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds)
        {
            // Each uint is written as plain digits and joined with commas, so ids 3 and 7 give NOT
            // IN (3,7). An empty sequence gives NOT IN (), which SQL Server rejects, so callers
            // must pass at least one id. A null sequence makes Select throw before any SQL is
            // built.
            return @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId AND [network_group_id] NOT IN (" +
                   string.Join(",", groupIds.Select(id => id)) + ")";
        }

        /// <summary>
        /// Builds a delete for just the listed groups of the device. It is the counterpart of
        /// DeleteAllNetworkGroupsExceptGroupIds.
        /// </summary>
        internal static string DeleteNetworkGroups(IEnumerable<uint> groupIds)
        {
            // Ids are spliced the same way as in the previous builder, so {5} gives IN (5). An
            // empty sequence again gives IN (), which is invalid, and a null sequence throws.
            return @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId AND [network_group_id] IN (" + string.Join(",", groupIds.Select(id => id)) +
                   ")";
        }

        #endregion

        #region Password Policy

        internal const string InsertOrUpdatePasswordPolicy = @"UPDATE [dbo].[DeviceUserPasswordSettings]
               SET [use_password_policy] = @use_password_policy
                  ,[maximum_password_age] = @maximum_password_age
                  ,[minimum_password_length] = @minimum_password_length
                  ,[no_more_two_identical_chars] = @no_more_two_identical_chars
                  ,[reject_common_passwords] = @reject_common_passwords
                  ,[one_uppercase] = @one_uppercase
                  ,[one_lowercase] = @one_lowercase
                  ,[one_number] = @one_number
                  ,[one_symbol] = @one_symbol
              WHERE [device_id] = @deviceId

              IF @@ROWCOUNT = 0
                INSERT INTO [dbo].[DeviceUserPasswordSettings]
                   ([device_id]
                   ,[use_password_policy]
                   ,[maximum_password_age]
                   ,[minimum_password_length]
                   ,[no_more_two_identical_chars]
                   ,[reject_common_passwords]
                   ,[one_uppercase]
                   ,[one_lowercase]
                   ,[one_number]
                   ,[one_symbol])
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
                   ,@one_symbol)";

        /// <summary>
        /// Returns the whole password settings row of the device, or no row before the first save.
        /// </summary>
        internal const string SelectPasswordPolicy = "SELECT * FROM DeviceUserPasswordSettings WHERE device_id = @deviceId";

        #endregion

        #region Account Lockout

        /// <summary>
        /// Uses the same update-then-insert pattern as the password policy. The first save for a
        /// device creates its lockout row, and later saves overwrite enable, retries, duration and
        /// target in place.
        /// </summary>
        internal const string InsertOrUpdateAccountLockout = @"
            UPDATE [dbo].[DeviceUserLockoutSettings]
               SET [enable] = @enable
                  ,[retries] = @retries
                  ,[duration] = @duration
                  ,[target] = @target
            WHERE [device_id] = @deviceId

            IF @@ROWCOUNT = 0
               INSERT INTO [dbo].[DeviceUserLockoutSettings]
                   ([device_id]
                   ,[enable]
                   ,[retries]
                   ,[duration]
                   ,[target])
             VALUES
                   (@deviceId
                   ,@enable
                   ,@retries
                   ,@duration
                   ,@target)";

        /// <summary>
        /// Returns the lockout row of the device with all columns, or an empty result when none has
        /// been saved.
        /// </summary>
        internal const string SelectAccountLockout = "SELECT * FROM DeviceUserLockoutSettings WHERE device_id = @deviceId";

        #endregion

        internal const string GetDeviceUsersByLogins = "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND user_id IN (@userIds)";

        /// <summary>
        /// Reads one device's authentication settings and, through a LEFT JOIN on device_id, the
        /// enable_group_authorization flag kept in DeviceNetworkGroupSetting. With no group setting
        /// row the flag comes back NULL, but the authentication row is still returned. With no
        /// authentication row the result is empty.
        /// </summary>
        internal const string SelectAuthenticationSetting = @"SELECT                 
                 [authentication_type]
                ,[domain_name]                
                ,[authentication_server_type]
                ,[server_name]
                ,[port_number]
                ,[permit_unknown_job]
                ,[local_authorization]
                ,[guest_authorization]
                ,[simple_login]
                ,[pin_login]
                ,[keyboard_login]
                ,[password_login]
                ,[default_domain_name_index]
                ,[get_network_user_prop]
                ,[ldap_server_name]
                ,[ldap_port_number]
                ,[search_timeout]
                ,[ldap_ecryption]
                ,[ldap_authentication_type]
                ,[name_1]
                ,[name_2]
                ,[email_address]
                ,[enable_group_authorization]
                ,[domain_server_configuration]
                ,[is_device_not_manage_by_admin]
                ,[job_batch_output]
                ,[auth_status_printing]
                ,[pincode_numprints]
                ,[register_login_network_user]
                ,[delete_old_network_user]
                ,[expiration_setting]
                ,[network_user_validity_period]
                ,[permit_print_black_and_white]
                ,[permit_print_full_color]
                ,[permit_copy_black_and_white]
                ,[permit_copy_single_color]
                ,[permit_copy_full_color]
                ,[permit_send]
                ,[permit_fax_send]
                ,[permit_storing_in_box]
                ,[permit_storing_in_memory]
                ,[permit_copy_print_duplex]
                ,[permit_copy_print_combine]
                ,[permit_copy_print_ecoprint]
            FROM [DeviceAuthenticationSetting] AS da 
                LEFT JOIN [DeviceNetworkGroupSetting] AS dns ON  dns.[device_id] = da.[device_id]
            WHERE da.[device_id] = @deviceId";

        /// <summary>
        /// Inserts the authentication row of a device. It does not include
        /// enable_group_authorization, which lives in DeviceNetworkGroupSetting and is written by
        /// SaveNetworkGroupSetting. The spelling ldap_ecryption is part of both the column and the
        /// parameter name.
        /// </summary>
        internal const string InsertAuthenticationSetting = @"INSERT INTO [DeviceAuthenticationSetting]
               ([device_id]
               ,[authentication_type]
               ,[domain_name]               
               ,[authentication_server_type]
               ,[server_name]
               ,[port_number]
               ,[permit_unknown_job]
               ,[local_authorization]
               ,[guest_authorization]
               ,[simple_login]
               ,[pin_login]
               ,[keyboard_login]
               ,[password_login]
               ,[default_domain_name_index]
               ,[get_network_user_prop]
               ,[ldap_server_name]
               ,[ldap_port_number]
               ,[search_timeout]
               ,[ldap_ecryption]
               ,[ldap_authentication_type]
               ,[name_1]
               ,[name_2]
               ,[email_address]
               ,[domain_server_configuration]
               ,[is_device_not_manage_by_admin]
               ,[job_batch_output]
               ,[auth_status_printing]
               ,[pincode_numprints]
               ,[register_login_network_user]
               ,[delete_old_network_user]
               ,[expiration_setting]
               ,[network_user_validity_period]
               ,[permit_print_black_and_white]
               ,[permit_print_full_color]
               ,[permit_copy_black_and_white]
               ,[permit_copy_single_color]
               ,[permit_copy_full_color]
               ,[permit_send]
               ,[permit_fax_send]
               ,[permit_storing_in_box]
               ,[permit_storing_in_memory]
               ,[permit_copy_print_duplex]
               ,[permit_copy_print_combine]
               ,[permit_copy_print_ecoprint])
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
               ,@permit_copy_print_ecoprint)";

        /// <summary>
        /// Overwrites every stored authentication column of the device except device_id. It has the
        /// same parameter set as InsertAuthenticationSetting, so one parameter object can serve
        /// both.
        /// </summary>
        internal const string UpdateAuthenticationSetting = @"UPDATE [DeviceAuthenticationSetting]
               SET
                   [authentication_type] = @authentication_type
                  ,[domain_name] = @domain_name
                  ,[authentication_server_type] = @authentication_server_type
                  ,[server_name] = @server_name
                  ,[port_number] = @port_number
                  ,[permit_unknown_job] = @permit_unknown_job
                  ,[local_authorization] = @local_authorization
                  ,[guest_authorization] = @guest_authorization
                  ,[simple_login] = @simple_login
                  ,[pin_login] = @pin_login
                  ,[keyboard_login] = @keyboard_login
                  ,[password_login] = @password_login
                  ,[default_domain_name_index] = @default_domain_name_index
                  ,[get_network_user_prop] = @get_network_user_prop
                  ,[ldap_server_name] = @ldap_server_name
                  ,[ldap_port_number] = @ldap_port_number
                  ,[search_timeout] = @search_timeout
                  ,[ldap_ecryption] = @ldap_ecryption
                  ,[ldap_authentication_type] = @ldap_authentication_type
                  ,[name_1] = @name_1
                  ,[name_2] = @name_2
                  ,[email_address] = @email_address
                  ,[domain_server_configuration] = @domain_server_configuration
                  ,[is_device_not_manage_by_admin] = @is_device_not_manage_by_admin
                  ,[job_batch_output] = @job_batch_output
                  ,[auth_status_printing] = @auth_status_printing
                  ,[pincode_numprints] = @pincode_numprints
                  ,[register_login_network_user] = @register_login_network_user
                  ,[delete_old_network_user] = @delete_old_network_user
                  ,[expiration_setting] = @expiration_setting
                  ,[network_user_validity_period] = @network_user_validity_period
                  ,[permit_print_black_and_white] = @permit_print_black_and_white
                  ,[permit_print_full_color] = @permit_print_full_color
                  ,[permit_copy_black_and_white] = @permit_copy_black_and_white
                  ,[permit_copy_single_color] = @permit_copy_single_color
                  ,[permit_copy_full_color] = @permit_copy_full_color
                  ,[permit_send] = @permit_send
                  ,[permit_fax_send] = @permit_fax_send
                  ,[permit_storing_in_box] = @permit_storing_in_box
                  ,[permit_storing_in_memory] = @permit_storing_in_memory
                  ,[permit_copy_print_duplex] = @permit_copy_print_duplex
                  ,[permit_copy_print_combine] = @permit_copy_print_combine
                  ,[permit_copy_print_ecoprint] = @permit_copy_print_ecoprint
             WHERE [device_id] = @deviceId";

        internal static string SaveAuthenticationSetting = UpdateAuthenticationSetting + "\r\n            IF @@ROWCOUNT = 0\r\n            " + InsertAuthenticationSetting;

        /// <summary>
        /// Removes the authentication row of the device. The group-authorization flag has its own
        /// delete, DeleteNetworkGroupSetting.
        /// </summary>
        internal const string DeleteAuthenticationSetting = @"DELETE FROM [DeviceAuthenticationSetting]
            WHERE [device_id] = @deviceId";

        #region Network Group Setting

        /// <summary>
        /// Reads only the group-authorization switch of the device. It returns no row until the
        /// switch has first been saved.
        /// </summary>
        internal const string SelectNetworkGroupSetting = @"SELECT
                [enable_group_authorization]
            FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Creates the one-column settings row of a device. It is used as the fallback half of
        /// SaveNetworkGroupSetting.
        /// </summary>
        internal const string InsertNetworkGroupSetting = @"INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        /// <summary>
        /// Sets the switch on the existing row of the device and affects zero rows when none
        /// exists.
        /// </summary>
        internal const string UpdateNetworkGroupSetting = @"UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId";

        internal static string SaveNetworkGroupSetting = UpdateNetworkGroupSetting + "\r\n            IF @@ROWCOUNT = 0\r\n            " + InsertNetworkGroupSetting;

        /// <summary>
        /// Lists the groups of a device in ascending network_group_id order, so callers get a
        /// stable order between reads. The column set matches what InsertNetworkGroup writes, apart
        /// from device_id.
        /// </summary>
        internal static string SelectNetworkGroups = @"SELECT
                 [network_group_id]
                ,[name]
                ,[access_level]
                ,[is_mono_print_permitted]
                ,[is_color_print_permitted]
                ,[is_mono_copy_permitted]
                ,[is_single_color_copy_permitted]
                ,[is_full_color_copy_permitted]
                ,[is_send_permitted]
                ,[is_fax_tx_permitted]
                ,[is_storing_in_box_permitted]
                ,[is_storing_in_memory_permitted]
                ,[duplex_restriction]
                ,[combine_restriction]
                ,[eco_print_restriction]
            FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId
            ORDER BY [network_group_id] ASC";

        /// <summary>
        /// Upserts a single group. The UPDATE is matched on device and group id, and the INSERT
        /// runs only when it matched nothing. Both halves take the camelCase parameters, so one
        /// parameter object per group serves either path.
        /// </summary>
        internal static string SaveNetworkGroup = @"UPDATE [DeviceNetworkGroup]
            SET  [device_id] = @deviceId
                ,[name] = @name
                ,[access_level] = @accessLevel
                ,[is_mono_print_permitted] = @isMonoPrintPermitted
                ,[is_color_print_permitted] = @isColorPrintPermitted
                ,[is_mono_copy_permitted] = @isMonoCopyPermitted
                ,[is_single_color_copy_permitted] = @isSingleColorCopyPermitted
                ,[is_full_color_copy_permitted] = @isFullColorCopyPermitted
                ,[is_send_permitted] = @isSendPermitted
                ,[is_fax_tx_permitted] = @isFaxTxPermitted
                ,[is_storing_in_box_permitted] = @isStoringInBoxPermitted
                ,[is_storing_in_memory_permitted] = @isStoringInMemoryPermitted
                ,[duplex_restriction] = @duplexRestriction
                ,[combine_restriction] = @combineRestriction
                ,[eco_print_restriction] = @ecoPrintRestriction
            WHERE [device_id] = @deviceId AND [network_group_id] = @networkGroupId
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceNetworkGroup]
               ([device_id]
               ,[network_group_id]
               ,[name]
               ,[access_level]
               ,[is_mono_print_permitted]
               ,[is_color_print_permitted]
               ,[is_mono_copy_permitted]
               ,[is_single_color_copy_permitted]
               ,[is_full_color_copy_permitted]
               ,[is_send_permitted]
               ,[is_fax_tx_permitted]
               ,[is_storing_in_box_permitted]
               ,[is_storing_in_memory_permitted]
               ,[duplex_restriction]
               ,[combine_restriction]
               ,[eco_print_restriction])
         VALUES
               (@deviceId
               ,@networkGroupId
               ,@name
               ,@accessLevel
               ,@isMonoPrintPermitted
               ,@isColorPrintPermitted
               ,@isMonoCopyPermitted
               ,@isSingleColorCopyPermitted
               ,@isFullColorCopyPermitted
               ,@isSendPermitted
               ,@isFaxTxPermitted
               ,@isStoringInBoxPermitted
               ,@isStoringInMemoryPermitted
               ,@duplexRestriction
               ,@combineRestriction
               ,@ecoPrintRestriction)";

        /// <summary>
        /// Deletes the group-authorization row of the device. The groups themselves are removed
        /// only by DeleteAllNetworkGroups and the id-based builders.
        /// </summary>
        internal const string DeleteNetworkGroupSetting = @"DELETE FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        #endregion

        #region Domain

        /// <summary>
        /// Lists the authentication domains of a device with their two server fields, in no
        /// specified order because the query has no ORDER BY.
        /// </summary>
        internal const string SelectDeviceDomains = @"SELECT [name],
                     [auth_server_1],
                     [auth_server_2]
            FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";

        /// <summary>
        /// Inserts one domain row. Nothing here prevents two rows with the same name for a device,
        /// so any uniqueness depends on the table or the caller.
        /// </summary>
        internal const string InsertDeviceDomains = @"INSERT INTO [DeviceAuthenticationDomain]
           ([device_id],
            [name],
            [auth_server_1],
            [auth_server_2])
            VALUES
           (@deviceId
           ,@name
           ,@auth_server_1
           ,@auth_server_2)";

        /// <summary>
        /// Removes every domain of the device in one statement.
        /// </summary>
        internal const string DeleteDeviceDomains = @"DELETE FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";

        #endregion
    }
}
