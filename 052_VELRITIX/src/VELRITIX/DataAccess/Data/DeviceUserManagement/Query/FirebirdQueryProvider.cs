/*
 * Supplies the Firebird SQL text that the data layer runs for device user management: simple login
 * keys, device users, password policy, account lockout, network groups, authentication settings
 * and authentication domains. Each member overrides a QueryProvider member. Some return text
 * written here and others pass through text from QueriesFirebird. Every statement is limited to
 * one device by @deviceId. Values are bound through named parameters that repeat the column names,
 * so the caller's parameter names must match exactly. Identifiers are double-quoted, which in
 * Firebird makes them case-sensitive, so the mixed-case table names must match the schema exactly.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Query
{
    /// <summary>
    /// Uses Firebird's sql syntax to query database.
    /// </summary>
    internal sealed class FirebirdQueryProvider: QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Reads the simple login keys of one device without their login_password column. Passwords
        /// are read separately through SelectSimpleKeysPasswords.
        /// </summary>
        public override string SelectSimpleKeys => @"
            SELECT ""id""
                  ,""icon_id""
                  ,""name""
                  ,""authentication_mode""
                  ,""login_user_name""
                  ,""login_user_name_id""
                  ,""is_password_login""
                  ,""is_local_default_admin"" FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";

        public override string SelectSimpleKeysPasswords => @"
            SELECT ""id""
                  ,""login_password""
            FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId AND ""id"" in (@ids)";

        public override string InsertSimpleKey => @"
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

        /// <summary>
        /// Removes every simple login key of the device in one statement. No statement here deletes
        /// a single key.
        /// </summary>
        public override string DeleteSimpleKeys => @"DELETE FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Text for this and the other pass-through members comes from QueriesFirebird and is
        /// returned unchanged.
        /// </summary>
        public override string DeleteDeviceUsers => QueriesFirebird.DeleteUsers;

        /// <summary>
        /// Inserts one device user row per execution. Columns and VALUES are matched by position,
        /// so a new column has to be added to both lists at the same place. Each parameter name
        /// repeats its column name character for character, so the parameter object must use the
        /// same spellings.
        /// </summary>
        public override string InsertDeviceUsers => @"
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

                
        /// <summary>
        /// These four user queries are taken as-is from QueriesFirebird, so any change to their SQL
        /// is made there.
        /// </summary>
        public override string GetDeviceUsers => QueriesFirebird.GetUsers;
        public override string SelectUserPasswords => QueriesFirebird.SelectUserPasswords;
        public override string GetUsersWithDefaultAdmin => QueriesFirebird.GetUsersWithDefaultAdmin;
        public override string GetDeviceUser => QueriesFirebird.GetUser;

        /// <summary>
        /// Firebird's UPDATE OR INSERT with MATCHING on device_id updates the device's row if one
        /// exists and inserts it otherwise. Saving the policy twice therefore keeps a single row
        /// per device instead of failing or duplicating.
        /// </summary>
        public override string InsertOrUpdatePasswordPolicy => @"UPDATE OR INSERT INTO ""DeviceUserPasswordSettings""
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

        /// <summary>
        /// SELECT * returns every column of the table, so mapping the result depends on the table's
        /// current column set rather than on a fixed list.
        /// </summary>
        public override string SelectPasswordPolicy => @"SELECT * FROM ""DeviceUserPasswordSettings"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Same upsert pattern as the password policy: one lockout row per device, matched on
        /// device_id.
        /// </summary>
        public override string InsertOrUpdateAccountLockout => @"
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

        /// <summary>
        /// Returns the device's lockout row, or no rows if none has been saved.
        /// </summary>
        public override string SelectAccountLockout => @"SELECT * FROM ""DeviceUserLockoutSettings"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Looks up several users of a device by login. The SQL comes from QueriesFirebird.
        /// </summary>
        public override string GetDeviceUsersByLogins => QueriesFirebird.GetDeviceUsersByLogins;



        #region AuthenticationManagement
        /// <summary>
        /// Network group reads and saves come from QueriesFirebird. This region covers the
        /// authentication-related tables.
        /// </summary>
        internal override string SelectNetworkGroups => QueriesFirebird.SelectNetworkGroups;

        internal override string SaveNetworkGroup => QueriesFirebird.SaveNetworkGroup;

        /// <summary>
        /// This is a method rather than a property because the SQL depends on the group ids passed
        /// in. QueriesFirebird builds the text for that set.
        /// </summary>
        internal override string DeleteNetworkGroups(IEnumerable<uint> groupIds)
        {
            return QueriesFirebird.DeleteNetworkGroups(groupIds);
        }

        /// <summary>
        /// Also built from the ids, for the opposite selection: the groups of the device that are
        /// not in the given set.
        /// </summary>
        internal override string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds)
        {
            return QueriesFirebird.DeleteAllNetworkGroupsExceptGroupIds(groupIds);
        }

        /// <summary>
        /// Deletes all network groups of the device, with no id filter.
        /// </summary>
        internal override string DeleteAllNetworkGroups {
            get{ return @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId";}
        }

        /// <summary>
        /// Reads the device's authentication setting. enable_group_authorization comes from
        /// DeviceNetworkGroupSetting through a LEFT JOIN, so the authentication row is still
        /// returned when no group setting exists, and that column is then NULL.
        /// </summary>
        internal override string SelectAuthenticationSetting 
        {
            get{ return @"SELECT                 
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
            FROM ""DeviceAuthenticationSetting"" AS ""da"" 
                LEFT JOIN ""DeviceNetworkGroupSetting"" AS ""dns"" ON ""dns"".""device_id"" = ""da"".""device_id""
            WHERE ""da"".""device_id"" = @deviceId";}
        }

        /// <summary>
        /// Inserts the device's authentication setting row. enable_group_authorization is not part
        /// of this table; it is written through the network group setting queries instead. Columns
        /// and VALUES match by position.
        /// </summary>
        internal override string InsertAuthenticationSetting{ 
            get{ 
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
               ,""permit_copy_print_ecoprint"")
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
               ,@permit_copy_print_ecoprint)";}
        }

        /// <summary>
        /// Overwrites the stored setting in place. It changes no rows if the device has no row yet,
        /// so the first save needs InsertAuthenticationSetting. is_device_not_manage_by_admin is
        /// set on insert but left unchanged by this update.
        /// </summary>
        internal override string UpdateAuthenticationSetting{ 
            get{ 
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
             WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Combined save text for the authentication setting, taken from QueriesFirebird.
        /// </summary>
        internal override string SaveAuthenticationSetting => QueriesFirebird.SaveAuthenticationSetting;

        /// <summary>
        /// Removes the device's authentication setting row. The network group setting lives in its
        /// own table and is not removed by this statement.
        /// </summary>
        internal override string DeleteAuthenticationSetting
        {
            get 
            { 
                return @"DELETE FROM ""DeviceAuthenticationSetting""
            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Reads only the group authorization flag, from the same table that
        /// SelectAuthenticationSetting joins.
        /// </summary>
        internal override string SelectNetworkGroupSetting
        {
            get 
            {
                return @"SELECT
                ""enable_group_authorization""
            FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Creates the device's group setting row. Unlike the policy and lockout queries, this is a
        /// plain INSERT, not an upsert.
        /// </summary>
        internal override string InsertNetworkGroupSetting
        {
            get 
            {
                return @"INSERT INTO ""DeviceNetworkGroupSetting""
            (""device_id""
            ,""enable_group_authorization"")
            VALUES
            (@deviceId
            ,@enable_group_authorization)";
            }
        }

        /// <summary>
        /// Changes no rows when the device has no group setting row, so that row has to be inserted
        /// first.
        /// </summary>
        internal override string UpdateNetworkGroupSetting{ 
            get 
            {
                return @"UPDATE ""DeviceNetworkGroupSetting""
            SET 
                ""enable_group_authorization"" = @enable_group_authorization
            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Removes the device's group setting. After this, SelectAuthenticationSetting returns NULL
        /// for enable_group_authorization.
        /// </summary>
        internal override string DeleteNetworkGroupSetting
        {
            get 
            {
                return @"DELETE FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Combined save text for the group setting, taken from QueriesFirebird.
        /// </summary>
        internal override string SaveNetworkGroupSetting => QueriesFirebird.SaveNetworkGroupSetting;

        /// <summary>
        /// Returns every authentication domain of the device, each with its two server columns.
        /// </summary>
        internal override string SelectDeviceDomains{
            get{ 
                return @"SELECT ""name""
                     ,""auth_server_1""
                     ,""auth_server_2""
            FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Inserts one domain per execution. There is no MATCHING clause, so inserting the same
        /// domain twice is not merged by this statement.
        /// </summary>
        internal override string InsertDeviceDomains
        {
            get 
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
        }

        /// <summary>
        /// Removes every authentication domain of the device at once.
        /// </summary>
        internal override string DeleteDeviceDomains
        {
            get 
            {
                return @"DELETE FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";
            }
        }
        #endregion
    }
}
