/*
 * Holds the Microsoft SQL Server (T-SQL) text for storing and reading a device's user-management
 * data: simple login keys, users, password policy, account lockout, network groups, authentication
 * settings and authentication domains. Each statement is a fixed string property, or a method for
 * the two network-group deletes whose text depends on an id list, and every statement is scoped to
 * one device through the @deviceId parameter. Callers bind @deviceId plus parameters named after
 * the columns, so renaming a column means changing the column list and its parameter name
 * together. Some strings are taken from the shared Queries class rather than written here.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Query;

/// <summary>
/// Class that supplies the SQL Server text by overriding the members of QueryProvider; it holds no
/// state beyond these fixed strings. Plain verbatim strings keep their indentation and raw strings
/// trim it to the closing quotes, which SQL Server ignores either way.
/// </summary>
internal sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
{
    #region SimpleKeys
    /// <summary>
    /// Reads a device's simple login keys without the login_password column, so a plain listing
    /// never carries passwords. Passwords are read separately through SelectSimpleKeysPasswords
    /// using the id values returned here.
    /// </summary>
    public override string SelectSimpleKeys { get; } = @"
            SELECT [id]
                  ,[icon_id]
                  ,[name]
                  ,[authentication_mode]
                  ,[login_user_name]
                  ,[login_user_name_id]
                  ,[is_password_login]
                  ,[is_local_default_admin] FROM [dbo].[DeviceSimpleLoginKey] WHERE [device_id] = @deviceId";

    public override string SelectSimpleKeysPasswords { get; } = @"
            SELECT [id]
                  ,[login_password]
            FROM [DeviceSimpleLoginKey] WHERE [device_id] = @deviceId AND [id] in (@ids)";

    public override string InsertSimpleKey { get; } = @"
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
    /// Removes every simple key of the device at once. There is no per-key delete here, so
    /// replacing a device's keys means running this and then InsertSimpleKey for each key that
    /// should remain.
    /// </summary>
    public override string DeleteSimpleKeys { get; } = @"DELETE FROM DeviceSimpleLoginKey WHERE device_id = @deviceId";
    #endregion

    #region Users

    /// <summary>
    /// Inserts one device user per execution with every column named explicitly, so each of the
    /// listed parameters must be bound, including the restr_ and pwr_user_ flags. A parameter name
    /// that drifts from its column name fails at execution time, not at compile time.
    /// </summary>
    public override string InsertDeviceUsers { get; } = @"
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
    /// Clears all users of the device, including rows flagged is_default_device_admin, which
    /// GetDeviceUsers would not return.
    /// </summary>
    public override string DeleteDeviceUsers { get; } = @"DELETE FROM DeviceUsers WHERE device_id = @deviceId";

    /// <summary>
    /// Returns full user rows but only those with is_default_device_admin = 0, so the device's
    /// default device administrator is left out of this list.
    /// </summary>
    public override string GetDeviceUsers { get; } = @"SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND is_default_device_admin = 0";

    /// <summary>
    /// Taken unchanged from the shared Queries class, so its text is not specific to this provider.
    /// </summary>
    public override string SelectUserPasswords { get; } = Queries.SelectUserPasswords;

    /// <summary>
    /// Unlike GetDeviceUsers, this returns every user of the device, including any default device
    /// admin, but only login, name and is_default_admin. That is enough to tell which login is the
    /// default admin.
    /// </summary>
    public override string GetUsersWithDefaultAdmin { get; } = @"SELECT [login]
                                                                 ,[name]
                                                                 ,[is_default_admin]
                                                           FROM DeviceUsers 
                                                           WHERE [device_id] = @deviceId";

    public override string GetDeviceUsersByLogins { get; } = @"SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND user_id IN (@userIds)";

    /// <summary>
    /// Looks up one user by exact login within the device. It returns no row if the login is
    /// unknown and more than one row if the table holds duplicate logins for the device.
    /// </summary>
    public override string GetDeviceUser { get; } = @"SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login = @login"; 
    #endregion

    #region Password Policy
    
    public override string InsertOrUpdatePasswordPolicy { get; } = @"UPDATE [dbo].[DeviceUserPasswordSettings]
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
    /// Returns all policy columns for the device. On the upsert path above there is one row per
    /// device, and a device that was never saved returns no row.
    /// </summary>
    public override string SelectPasswordPolicy { get; } = @"SELECT * FROM DeviceUserPasswordSettings WHERE device_id = @deviceId";
    #endregion

    #region Account Lockout
    /// <summary>
    /// Uses the same UPDATE-then-INSERT upsert as the password policy. The INSERT only runs when no
    /// lockout row for the device exists, so repeated saves update the single row rather than
    /// adding new ones.
    /// </summary>
    public override string InsertOrUpdateAccountLockout { get; } = @"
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
    /// Returns the device's lockout row with all columns, or no row if InsertOrUpdateAccountLockout
    /// has never run for it.
    /// </summary>
    public override string SelectAccountLockout { get; } = @"SELECT * FROM DeviceUserLockoutSettings WHERE device_id = @deviceId"; 
    #endregion

    #region Network Groups
    /// <summary>
    /// Network-group reads and saves come from the shared Queries class, so they are the same for
    /// every provider that uses it.
    /// </summary>
    internal override string SelectNetworkGroups { get; } = Queries.SelectNetworkGroups;

    internal override string SaveNetworkGroup { get; } = Queries.SaveNetworkGroup;

    /// <summary>
    /// Is a method because the statement text is built by Queries from the given group ids, so the
    /// text changes with the ids passed.
    /// </summary>
    internal override string DeleteNetworkGroups(IEnumerable<uint> groupIds) => Queries.DeleteNetworkGroups(groupIds);

    /// <summary>
    /// Removes every network group of the device regardless of id, unlike DeleteNetworkGroups,
    /// which targets only the listed ids.
    /// </summary>
    internal override string DeleteAllNetworkGroups { get; } = """
            DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId
        """;

    /// <summary>
    /// Does the inverse of DeleteNetworkGroups: the ids passed are the groups to keep, and the text
    /// built by Queries removes the device's other groups.
    /// </summary>
    internal override string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds) => Queries.DeleteAllNetworkGroupsExceptGroupIds(groupIds);
    #endregion

    #region Authentication

    /// <summary>
    /// Reads the authentication row and joins DeviceNetworkGroupSetting only to obtain
    /// enable_group_authorization. Because the join is LEFT, a device with authentication settings
    /// but no group-setting row still returns its row, with enable_group_authorization as NULL. A
    /// device without an authentication row returns nothing even if a group-setting row exists.
    /// </summary>
    internal override string SelectAuthenticationSetting { get; } = """
            SELECT                 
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
            WHERE da.[device_id] = @deviceId
        """;

    /// <summary>
    /// Writes the authentication row but not enable_group_authorization, which belongs to
    /// DeviceNetworkGroupSetting and is written through InsertNetworkGroupSetting or
    /// UpdateNetworkGroupSetting.
    /// </summary>
    internal override string InsertAuthenticationSetting { get; } = @"INSERT INTO [DeviceAuthenticationSetting]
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
    /// Updates the existing authentication row in place. is_device_not_manage_by_admin is absent
    /// from the SET list, so after an insert this statement leaves that column as stored. On a
    /// device with no row it changes 0 rows and adds nothing.
    /// </summary>
    internal override string UpdateAuthenticationSetting { get; } = @"UPDATE [DeviceAuthenticationSetting]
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

    /// <summary>
    /// Taken from the shared Queries class, next to the separate Insert and Update statements
    /// defined above.
    /// </summary>
    internal override string SaveAuthenticationSetting { get; } = Queries.SaveAuthenticationSetting;

    /// <summary>
    /// Removes only the authentication row. The device's DeviceNetworkGroupSetting row is deleted
    /// separately through DeleteNetworkGroupSetting.
    /// </summary>
    internal override string DeleteAuthenticationSetting { get; } = """
            DELETE FROM [DeviceAuthenticationSetting]
            WHERE [device_id] = @deviceId
        """;
    #endregion

    #region Network Group Setting

    /// <summary>
    /// Reads just the single enable_group_authorization flag. It returns no row if the device has
    /// no group-setting row.
    /// </summary>
    internal override string SelectNetworkGroupSetting { get; } = """
            SELECT
                [enable_group_authorization]
            FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId
        """;

    /// <summary>
    /// Plain insert with no existence check, so calling it for a device that already has a row adds
    /// another row or fails, depending on the table's keys. Use UpdateNetworkGroupSetting for an
    /// existing row.
    /// </summary>
    internal override string InsertNetworkGroupSetting { get; } = """
            INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)
        """;

    /// <summary>
    /// Changes 0 rows when the device has no group-setting row. In that case the INSERT statement
    /// is the one that creates it.
    /// </summary>
    internal override string UpdateNetworkGroupSetting { get; } = """
            UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId
        """;

    /// <summary>
    /// Deletes the device's group-setting row. After that, the LEFT JOIN in
    /// SelectAuthenticationSetting yields NULL for enable_group_authorization.
    /// </summary>
    internal override string DeleteNetworkGroupSetting { get; } = """
            DELETE FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId
        """;

    /// <summary>
    /// Taken from the shared Queries class, as are the other Save statements.
    /// </summary>
    internal override string SaveNetworkGroupSetting { get; } = Queries.SaveNetworkGroupSetting;
    #endregion

    #region Device Domains

    /// <summary>
    /// Returns every domain row of the device with its name and two server columns. The table name
    /// and filter are unqualified, unlike the [dbo]-prefixed tables above, so they resolve through
    /// the connection's default schema.
    /// </summary>
    internal override string SelectDeviceDomains { get; } = """
            SELECT [name],
                     [auth_server_1],
                     [auth_server_2]
            FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId
        """;

    /// <summary>
    /// Inserts one domain per execution. A device's domain list is written row by row, with
    /// auth_server_1 and auth_server_2 bound separately for each name.
    /// </summary>
    internal override string InsertDeviceDomains { get; } = """
            INSERT INTO [DeviceAuthenticationDomain]
           ([device_id],
            [name],
            [auth_server_1],
            [auth_server_2])
            VALUES
           (@deviceId
           ,@name
           ,@auth_server_1
           ,@auth_server_2)
        """;

    /// <summary>
    /// Removes all domains of the device in one statement. There is no per-domain delete, so
    /// replacing the list means deleting and then reinserting each domain.
    /// </summary>
    internal override string DeleteDeviceDomains { get; } = """
            DELETE FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId
        """;
    #endregion
}
