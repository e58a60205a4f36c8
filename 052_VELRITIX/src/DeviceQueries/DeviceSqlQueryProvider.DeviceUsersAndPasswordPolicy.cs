/*
 * Supplies SQL Server statements for a device's stored users and for its password-policy and
 * lockout settings, each scoped by @deviceId. Users in DeviceUsers are read in whole with SELECT
 * *, by login or by id list, or as short summaries. They are written by a full-row insert and
 * removed all at once. Replacing a device's users is therefore a delete followed by one insert per
 * user. The policy and lockout rows are written by statements that update first and insert only
 * when no row was changed.
 */
using System.Data.Common;
using OBROVIK.DataAccess.DbController.Abstract;
using DeviceQueries2;

namespace DeviceQueries
	{
    //Partial class
    internal sealed partial class DeviceSqlQueryProvider : QueryProviderBase, IMsSqlQueryProviderType
        {
        /// <summary>
        /// Inserts one device user with every profile, restriction and power-user column. Column
        /// and parameter names must stay matched one to one, including spellings such as
        /// def_appl_enbaled and pwr_user_adddress_book, because callers bind by these exact names.
        /// </summary>
        public override string InsertDeviceUserSql()
            {
            // VALUES matches columns by position, so a column added to one list must go into the
            // other at the same place. Every parameter except @deviceId carries its column's exact
            // name.
            return
            @"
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
            }

        /// <summary>
        /// Deletes all users of the device, default device admins included, unlike
        /// SelectDeviceUsersWithoutDefaultDeviceAdminsSql, which filters them out.
        /// </summary>
        public override string DeleteDeviceUsersSql()
            {
            // A full replace deletes first and then re-inserts each user. Default admins are gone
            // after this delete unless the inserted set includes them.
            return "DELETE FROM DeviceUsers WHERE device_id = @deviceId";
            }

        /// <summary>
        /// Rows with is_default_device_admin set are left out, so a delete-then-reinsert built from
        /// this result drops those users unless the caller adds them back.
        /// </summary>
        public override string SelectDeviceUsersWithoutDefaultDeviceAdminsSql()
            {
            // The filter compares with 0, so a row whose is_default_device_admin is NULL is left
            // out as well, because NULL = 0 is not true in SQL.
            return "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND is_default_device_admin = 0";
            }

        /// <summary>
        /// The text comes from DeviceSql3, so this statement is kept and changed there, not here.
        /// </summary>
        public override string SelectDeviceUserPasswordsByLoginsSql()
            {
            return DeviceSql3.SelectDeviceUserLogins;
            }

        /// <summary>
        /// Returns rows of login, name, authentication type and default-admin flag for the device.
        /// </summary>
        public override string SelectDeviceUserLoginSummariesSql()
            {
            // The wide indent inside the literal is only whitespace. There is no ORDER BY, so
            // users come back in whatever order the server picks.
            return
            @"SELECT [login]
                                                                 ,[name]
                                                                 ,[authentication_type]
                                                                 ,[is_default_admin]
                                                           FROM DeviceUsers 
                                                           WHERE [device_id] = @deviceId";
            }

        /// <summary>
        /// The user-id list fills an IN clause, so an empty list makes invalid SQL.
        /// </summary>
        public override string SelectDeviceUsersByIdsSql()
            {
            // Both filters apply, so an id that belongs to another device is not returned even
            // when it is in the list.
            return "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND user_id IN (@userIds)";
            }

        /// <summary>
        /// Returns the whole row for a login on the device; an empty result means the login is not
        /// stored there.
        /// </summary>
        public override string SelectDeviceUserByLoginSql()
            {
            // Nothing limits this to one row. If a login is stored more than once for the device,
            // every such row comes back.
            return "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login = @login";
            }
        /// <summary>
        /// Keeps the device's password policy in place: it updates the existing row and inserts
        /// only when nothing was updated.
        /// </summary>
        public override string UpsertPasswordPolicySql()
            {
            // @@ROWCOUNT reflects only the statement just before it, so the IF must stay directly
            // after the UPDATE. For example, the first save for a device updates 0 rows and the
            // INSERT runs; a later save updates 1 row and the INSERT is skipped. Both statements
            // share the same parameters, so each is bound once.
            return @"UPDATE [dbo].[DeviceUserPasswordSettings]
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
            }

        /// <summary>
        /// Reads the single password-policy row; no row means no policy has been saved yet.
        /// </summary>
        public override string SelectPasswordPolicySql()
            {
            // SELECT * returns every column of the row, the nine policy values written by the
            // upsert among them.
            return @"SELECT * FROM DeviceUserPasswordSettings WHERE device_id = @deviceId";
            }
        /// <summary>
        /// Same update-then-insert-on-zero-rows pattern as the password policy, keeping one lockout
        /// row per device.
        /// </summary>
        public override string UpsertLockoutSettingsSql()
            {
            // With @enable, @retries, @duration and @target bound once, the first save for a
            // device updates zero rows and then inserts. Every later save updates that row and
            // skips the insert. As in the policy upsert, nothing may go between the UPDATE and the
            // IF.
            return @"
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
            }

        /// <summary>
        /// Loads the device's lockout settings row.
        /// </summary>
        public override string SelectLockoutSettingsSql()
            {
            // An empty result means the device has no lockout row yet; the upsert creates one on
            // the first save.
            return "SELECT * FROM DeviceUserLockoutSettings WHERE device_id = @deviceId";
            }
        }
    }
