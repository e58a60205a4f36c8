/*
 * Supplies the SQL Server text for a device's authentication settings, its network-group flag and
 * its authentication domains, with every statement keyed by @deviceId. The methods only return
 * literals: callers run them and bind parameters by the @ names in the text. Settings are stored
 * in DeviceAuthenticationSetting and the group flag in DeviceNetworkGroupSetting. The settings
 * select reads both tables through one join, while each write touches only its own table. A
 * device's domains are replaced as a set: delete all of its domain rows, then insert each domain
 * again.
 */
using System.Data.Common;
using OBROVIK.DataAccess.DbController.Abstract;
using DeviceQueries2;

namespace DeviceQueries
	{
    internal sealed partial class DeviceSqlQueryProvider : QueryProviderBase, IMsSqlQueryProviderType
        {
        /// <summary>
        /// Joins the authentication settings with the network-group setting. The LEFT JOIN keeps
        /// the authentication row when no group-setting row exists, and enable_group_authorization
        /// then reads as NULL, so readers must allow for that. With no authentication row, the
        /// result is empty.
        /// </summary>
        internal override string SelectAuthenticationSettingSql()
            {
            // The columns are named without the da or dns alias, so each name must exist in only
            // one of the two joined tables. If a column with the same name is added to the other
            // table, SQL Server rejects the query as ambiguous. The result has one row per
            // matching group row, and one row with group columns as NULL when there is none.
            return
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
            }

        /// <summary>
        /// Inserts the full authentication and permission row. It lists no
        /// enable_group_authorization column, which lives in DeviceNetworkGroupSetting. The insert
        /// fails or duplicates if the device already has a row, so callers choose between this and
        /// UpdateAuthenticationSettingSql.
        /// </summary>
        internal override string InsertAuthenticationSettingSql()
            {
            // VALUES pairs with the column list by position, so a column added to one list must go
            // into the other at the same place. Every parameter has the same name as its column,
            // except device_id, which binds @deviceId like the rest of this class. Boolean-looking
            // columns such as permit_send and guest_send take whatever values the caller binds;
            // nothing here checks them.
            return @"INSERT INTO [DeviceAuthenticationSetting]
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
            }

        /// <summary>
        /// Updates every setting column except is_device_not_manage_by_admin, so that flag keeps
        /// whatever the insert stored. It changes nothing when the device has no row.
        /// </summary>
        internal override string UpdateAuthenticationSettingSql()
            {
            // The parameter names match the insert's, apart from @is_device_not_manage_by_admin,
            // which this statement does not reference. The WHERE filters only on device_id, so
            // every row stored for the device receives the same values.
            return @"UPDATE [DeviceAuthenticationSetting]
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
            }

        /// <summary>
        /// The embedded CRLF only formats the text; the statement is one DELETE for the device.
        /// </summary>
        internal override string DeleteAuthenticationSettingSql()
            {
            // Only the settings row is removed. The device's DeviceNetworkGroupSetting and
            // DeviceAuthenticationDomain rows stay until their own delete statements run.
            return "DELETE FROM [DeviceAuthenticationSetting]\r\n            WHERE [device_id] = @deviceId";
            }

        /// <summary>
        /// Reads just the group-authorization flag; an empty result means no row exists for the
        /// device.
        /// </summary>
        internal override string SelectNetworkGroupSettingSql()
            {
            // This is the same flag the settings select returns through its left join. Reading it
            // here still works when the device has no authentication row, which would make that
            // joined select empty.
            return @"SELECT
                [enable_group_authorization]
            FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";
            }

        /// <summary>
        /// The insert, update and delete below handle the same one-row-per-device table. An insert
        /// alone does not stop a second row from being added.
        /// </summary>
        internal override string InsertNetworkGroupSettingSql()
            {
            // The parameter name matches its column, as in the settings insert. Only device_id and
            // the flag are stored.
            return @"INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)";
            }

        /// <summary>
        /// Changes only the flag. With no row for the device, it affects zero rows and stores
        /// nothing, so a first save needs the insert or the upsert instead.
        /// </summary>
        internal override string UpdateNetworkGroupSettingSql()
            {
            return @"UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId";
            }

        /// <summary>
        /// Removes the group row only. The authentication settings row stays, and the joined
        /// settings select then shows the flag as NULL.
        /// </summary>
        internal override string DeleteNetworkGroupSettingSql()
            {
            return @"DELETE FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";
            }

        /// <summary>
        /// The text is taken from DeviceSql3 instead of being written out here, so this statement's
        /// content is kept and changed there.
        /// </summary>
        internal override string UpsertNetworkGroupSettingSql()
            {
            return DeviceSql3.UpsertNetworkGroupSetting;
            }

        /// <summary>
        /// Reads the device's authentication domains. Each row holds a name and two server columns.
        /// </summary>
        internal override string SelectAuthenticationDomainsSql()
            {
            // There is no ORDER BY, so domains come back in whatever order the server chooses. A
            // caller that needs a stable order, for example to match default_domain_name_index,
            // must sort them itself.
            return @"SELECT [name],
                     [auth_server_1],
                     [auth_server_2]
            FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";
            }

        /// <summary>
        /// Adds one domain row per call; the usual pattern is to run DeleteAuthenticationDomainsSql
        /// first to clear the device's domains, then insert the full set.
        /// </summary>
        internal override string InsertAuthenticationDomainSql()
            {
            // Each run adds one row. Saving three domains means three runs with the same @deviceId
            // and a different @name, @auth_server_1 and @auth_server_2 each time.
            return @"INSERT INTO [DeviceAuthenticationDomain]
           ([device_id],
            [name],
            [auth_server_1],
            [auth_server_2])
            VALUES
           (@deviceId
           ,@name
           ,@auth_server_1
           ,@auth_server_2)";
            }

        /// <summary>
        /// Clears all of the device's authentication domains before they are rewritten.
        /// </summary>
        internal override string DeleteAuthenticationDomainsSql()
            {
            // If no inserts follow, the device is left with no domains, and the domain select then
            // returns an empty result.
            return @"DELETE FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";
            }
        }
    }
