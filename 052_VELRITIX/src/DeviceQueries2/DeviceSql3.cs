/*
 * Holds the SQL Server statement texts that read and write per-device settings: simple login keys,
 * device users, network groups and their group-authorization flag, user password and lockout
 * policies, authentication settings and authentication domains. Every statement is scoped by a
 * @deviceId parameter. Callers bind that and the other named parameters and run the text
 * themselves, because the class only supplies strings and executes nothing. Most tables get the
 * same shapes: select by device, insert one row, and delete all rows of the device. Single-row
 * settings also get an UPDATE followed by IF @@ROWCOUNT = 0 INSERT. The only texts built at run
 * time are the two network-group deletes by id list, which inline the ids instead of binding them.
 */
using System.Collections.Generic;
using System.Linq;

namespace DeviceQueries2
{
    /// <summary>
    /// Static statement holder with no state. The const members are fixed at compile time, while
    /// the static string fields and the two methods are evaluated at run time. Callers pair each
    /// text with a parameter set whose names match the @ placeholders exactly, including the
    /// snake_case and camelCase mix between tables.
    /// </summary>
    internal class DeviceSql3
    {
        #region Constants
        /// <summary>
        /// Reads every simple login key of one device without the login_password column. Passwords
        /// are fetched separately through SelectSimpleLoginPasswords, so a listing built from this
        /// query carries no password values. Row order is not fixed, because there is no ORDER BY.
        /// </summary>
        internal const string SelectSimpleLoginKeys =
            @"
            SELECT [id]
                  ,[icon_id]
                  ,[name]
                  ,[authentication_mode]
                  ,[login_user_name]
                  ,[login_user_name_id]
                  ,[is_password_login]
                  ,[is_local_default_admin] FROM [dbo].[DeviceSimpleLoginKey] WHERE [device_id] = @deviceId";
        internal const string SelectSimpleLoginPasswords =
            @"
            SELECT [id]
                  ,[login_password]
            FROM [DeviceSimpleLoginKey] WHERE [device_id] = @deviceId AND [id] in (@ids)";
        /// <summary>
        /// Inserts one simple login key per call. Unlike the select, it writes login_password. The
        /// caller supplies id itself, and the text has no update form. Changing a device's keys
        /// therefore means running DeleteSimpleLoginKeys and then this insert once per key.
        /// </summary>
        internal const string InsertSimpleLoginKey =
            @"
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
        /// Removes every simple login key of the device in one statement. It is the first half of
        /// the delete-then-insert replacement used for keys, because no per-key update or delete
        /// exists in this class.
        /// </summary>
        internal const string DeleteSimpleLoginKeys = "DELETE FROM DeviceSimpleLoginKey WHERE device_id = @deviceId";

        /// <summary>
        /// Removes every user row of the device, including default admins, because the statement
        /// has no is_default_admin or is_default_device_admin filter. Re-adding users goes through
        /// InsertDeviceUser, one row per call.
        /// </summary>
        internal const string DeleteDeviceUsers = "DELETE FROM DeviceUsers WHERE device_id = @deviceId";

        internal static string SelectDeviceUserLogins =
            @"SELECT
                [login],
                [pass]
              FROM [DeviceUsers]
              WHERE [device_id] = @deviceId AND
                [login] in (@logins)";

        internal const string InsertNetworkGroup =
            @"INSERT INTO [DeviceNetworkGroup]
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
        /// Reads all network groups of the device in ascending network_group_id order. A caller
        /// comparing this list with ids it holds can rely on that order, which the other selects in
        /// this class do not give.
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

        internal static string UpsertNetworkGroup = @"UPDATE [DeviceNetworkGroup]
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
        /// Plain update matched on device_id and network_group_id. When the device has no group with that id, nothing is written
        /// and nothing is inserted.
        /// </summary>
        internal const string UpdateNetworkGroup = @"UPDATE [DeviceNetworkGroup]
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
        /// Deletes every network group of the device. DeleteNetworkGroupsNotIn also returns this
        /// exact text when given no ids, so an empty id list clears all groups.
        /// </summary>
        internal const string DeleteNetworkGroups = @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Builds the statement text at call time: each id is appended as a plain decimal literal.
        /// For example, ids {3, 7} give "... NOT IN (3,7)". Because the ids are uint, only digits
        /// and commas reach the SQL. An empty sequence keeps no group, as DeleteNetworkGroups.
        /// </summary>
        internal static string DeleteNetworkGroupsNotIn(IEnumerable<uint> networkGroupIds) =>
            !networkGroupIds.Any() ? DeleteNetworkGroups :
            @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId AND [network_group_id] NOT IN (" +
            string.Join(
                ",",
                networkGroupIds.Select(id => id)
            ) +
            ")";

        internal static string DeleteNetworkGroupsIn(IEnumerable<uint> networkGroupIds) =>
            @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId AND [network_group_id] IN (" +
            string.Join(
                ",",
                networkGroupIds.Select(id => id)
            ) +
            ")";

        internal const string UpsertUserPasswordSettings =
            @"UPDATE [dbo].[DeviceUserPasswordSettings]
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
        /// Reads the password-policy row with SELECT *, so the returned columns follow the table
        /// definition, including device_id. A caller that maps by column name picks up any column
        /// added to the table without a change here. If the device has no row, the result is empty
        /// rather than defaulted.
        /// </summary>
        internal const string SelectUserPasswordSettings = "SELECT * FROM DeviceUserPasswordSettings WHERE device_id = @deviceId";

        internal const string UpsertUserLockoutSettings =
            @"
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
        /// Returns every column of the device's lockout row via SELECT *, or no row at all when
        /// UpsertUserLockoutSettings has never run for that device.
        /// </summary>
        internal const string SelectUserLockoutSettings = "SELECT * FROM DeviceUserLockoutSettings WHERE device_id = @deviceId";

        /// <summary>
        /// Lists the device's users whose is_default_device_admin is 0. Only that flag is tested,
        /// so a row with is_default_admin set but is_default_device_admin 0 is still returned. Rows
        /// where the flag is NULL are left out, because NULL = 0 is not true in SQL.
        /// </summary>
        internal const string SelectNonDeviceAdmins = "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND is_default_device_admin = 0";

        internal const string SelectDeviceUsersByIds = "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND user_id IN (@userIds)";

        /// <summary>
        /// Lightweight user listing with four columns: login, name, authentication_type and
        /// is_default_admin. Unlike the neighbouring texts, this is a regular string with \r\n
        /// escapes instead of a verbatim string, so the escapes become real line breaks in the
        /// statement, which SQL Server treats as whitespace.
        /// </summary>
        internal const string SelectDeviceUserSummaries = "SELECT [login]\r\n                                                                 ,[name]\r\n                                                                 ,[authentication_type]\r\n                                                                 ,[is_default_admin]\r\n                                                           FROM DeviceUsers \r\n                                                           WHERE [device_id] = @deviceId";

        /// <summary>
        /// Looks up a user by exact login within one device. Comparison follows the column's
        /// collation, so case sensitivity depends on the database and not on this text. The result
        /// has zero rows when the login is absent, and more than one only if the table allows
        /// duplicate logins per device.
        /// </summary>
        internal const string SelectDeviceUserByLogin = "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login = @login";

        internal const string InsertDeviceUser = @"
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
        /// <summary>
        /// Reads a device's authentication settings together with enable_group_authorization, which
        /// lives in DeviceNetworkGroupSetting and is brought in by a LEFT JOIN. If the device has
        /// an authentication row but no group-setting row, one row comes back with
        /// enable_group_authorization as NULL. With no authentication row, nothing is returned.
        /// Column names are unqualified, so each must exist in only one of the two tables. Adding a
        /// same-named column to the other table would make the select ambiguous.
        /// </summary>
        internal const string SelectAuthenticationSettings =
            @"SELECT                 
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
                ,[guest_print_black_and_white]
                ,[guest_print_full_color]
                ,[guest_copy_black_and_white]
                ,[guest_copy_single_color]
                ,[guest_copy_full_color]
                ,[guest_send]
                ,[guest_fax_send]
                ,[guest_storing_in_box]
                ,[guest_storing_in_memory]
                ,[guest_copy_print_duplex]
                ,[guest_copy_print_combine]
                ,[guest_copy_print_ecoprint]
            FROM [DeviceAuthenticationSetting] AS da 
                LEFT JOIN [DeviceNetworkGroupSetting] AS dns ON  dns.[device_id] = da.[device_id]
            WHERE da.[device_id] = @deviceId";

        /// <summary>
        /// Inserts the authentication row for a device. It writes the same columns the select
        /// reads, except enable_group_authorization, which is stored separately through the
        /// DeviceNetworkGroupSetting statements below. Saving the full settings therefore takes two
        /// writes: this one and one of the group-setting insert, update or upsert texts.
        /// </summary>
        internal const string InsertAuthenticationSetting =
            @"INSERT INTO [DeviceAuthenticationSetting]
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
               ,[permit_copy_print_ecoprint]
               ,[guest_print_black_and_white]
               ,[guest_print_full_color]
               ,[guest_copy_black_and_white]
               ,[guest_copy_single_color]
               ,[guest_copy_full_color]
               ,[guest_send]
               ,[guest_fax_send]
               ,[guest_storing_in_box]
               ,[guest_storing_in_memory]
               ,[guest_copy_print_duplex]
               ,[guest_copy_print_combine]
               ,[guest_copy_print_ecoprint])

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

        /// <summary>
        /// Plain update with no insert fallback: it changes nothing when the device has no row yet.
        /// Like the insert, it writes is_device_not_manage_by_admin.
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
                  ,[guest_print_black_and_white] = @guest_print_black_and_white
                  ,[guest_print_full_color] = @guest_print_full_color
                  ,[guest_copy_black_and_white] = @guest_copy_black_and_white
                  ,[guest_copy_single_color] = @guest_copy_single_color
                  ,[guest_copy_full_color] = @guest_copy_full_color
                  ,[guest_send] = @guest_send
                  ,[guest_fax_send] = @guest_fax_send
                  ,[guest_storing_in_box] = @guest_storing_in_box
                  ,[guest_storing_in_memory] = @guest_storing_in_memory
                  ,[guest_copy_print_duplex] = @guest_copy_print_duplex
                  ,[guest_copy_print_combine] = @guest_copy_print_combine
                  ,[guest_copy_print_ecoprint] = @guest_copy_print_ecoprint

             WHERE [device_id] = @deviceId";

        /// <summary>
        /// Update-then-insert for the per-device authentication row. Both halves write
        /// is_device_not_manage_by_admin, as the Firebird upsert does. Keep this in step with
        /// UpdateAuthenticationSetting and InsertAuthenticationSetting when columns are added.
        /// </summary>
        internal static string UpsertAuthenticationSetting = @"UPDATE [DeviceAuthenticationSetting]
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
                  ,[guest_print_black_and_white] = @guest_print_black_and_white
                  ,[guest_print_full_color] = @guest_print_full_color
                  ,[guest_copy_black_and_white] = @guest_copy_black_and_white
                  ,[guest_copy_single_color] = @guest_copy_single_color
                  ,[guest_copy_full_color] = @guest_copy_full_color
                  ,[guest_send] = @guest_send
                  ,[guest_fax_send] = @guest_fax_send
                  ,[guest_storing_in_box] = @guest_storing_in_box
                  ,[guest_storing_in_memory] = @guest_storing_in_memory
                  ,[guest_copy_print_duplex] = @guest_copy_print_duplex
                  ,[guest_copy_print_combine] = @guest_copy_print_combine
                  ,[guest_copy_print_ecoprint] = @guest_copy_print_ecoprint

             WHERE [device_id] = @deviceId
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceAuthenticationSetting]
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
               ,[permit_copy_print_ecoprint]
               ,[guest_print_black_and_white]
               ,[guest_print_full_color]
               ,[guest_copy_black_and_white]
               ,[guest_copy_single_color]
               ,[guest_copy_full_color]
               ,[guest_send]
               ,[guest_fax_send]
               ,[guest_storing_in_box]
               ,[guest_storing_in_memory]
               ,[guest_copy_print_duplex]
               ,[guest_copy_print_combine]
               ,[guest_copy_print_ecoprint])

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

        /// <summary>
        /// Removes the device's authentication row only. The separate group-setting row and the
        /// domain rows stay until DeleteNetworkGroupSetting and DeleteAuthenticationDomains are run
        /// as well.
        /// </summary>
        internal const string DeleteAuthenticationSetting = @"DELETE FROM [DeviceAuthenticationSetting]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Reads only the group-authorization flag for the device. It returns no row when no
        /// DeviceNetworkGroupSetting row exists, which is the same case where
        /// SelectAuthenticationSettings reports the flag as NULL.
        /// </summary>
        internal const string SelectNetworkGroupSetting =
            @"SELECT
                [enable_group_authorization]
            FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Plain update of the group-authorization flag. When the device has no row yet, it changes
        /// nothing and inserts nothing, so a first save needs InsertNetworkGroupSetting or
        /// UpsertNetworkGroupSetting instead.
        /// </summary>
        internal const string UpdateNetworkGroupSetting = @"UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId";

        internal static string UpsertNetworkGroupSetting = @"UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        /// <summary>
        /// Unconditional insert of the group-setting row. Unlike the upsert it does not check for
        /// an existing row, so whether a second call for the same device adds a duplicate or is
        /// rejected depends on the table's keys.
        /// </summary>
        internal const string InsertNetworkGroupSetting = @"INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        /// <summary>
        /// Removes the device's group-setting row. Afterwards SelectNetworkGroupSetting returns
        /// nothing and SelectAuthenticationSettings yields NULL for enable_group_authorization.
        /// </summary>
        internal const string DeleteNetworkGroupSetting = @"DELETE FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Lists the device's authentication domains with their two server columns. There is no
        /// ORDER BY, so row order is not fixed by this query, and a caller that needs a stable
        /// order has to sort.
        /// </summary>
        internal const string SelectAuthenticationDomains =
            @"SELECT [name],
                     [auth_server_1],
                     [auth_server_2]
            FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";

        /// <summary>
        /// Inserts one domain per call. The domain table has no update statement in this class, so
        /// a changed domain list is saved by DeleteAuthenticationDomains followed by this insert
        /// for each remaining domain.
        /// </summary>
        internal const string InsertAuthenticationDomain =
            @"INSERT INTO [DeviceAuthenticationDomain]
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
        /// Deletes every domain of the device. It is the first step of the delete-then-insert
        /// replacement for domains. Run alone, it leaves the device with an empty domain list.
        /// </summary>
        internal const string DeleteAuthenticationDomains =
            @"DELETE FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";
        #endregion
    }
}
