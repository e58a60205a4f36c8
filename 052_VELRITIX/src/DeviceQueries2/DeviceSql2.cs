/*
 * Holds the SQL text for reading and writing one device's stored settings: network groups,
 * authentication and group-authorization flags, device users, authentication domains, simple-login
 * keys, password policy and lockout. Every statement is scoped to a single device through the
 * @deviceId parameter, either in its WHERE clause or as the first inserted value. Most members are
 * fixed strings; only the two methods build text at run time, by writing network-group ids into an
 * IN list. Running NetworkGroupUpsert once for each group in a list, then
 * DeleteNetworkGroupsExcept with the same ids, leaves exactly that list stored for the device.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using OBROVIK.DataAccess.Data;

namespace DeviceQueries2
{
	internal class DeviceSql2
	{
		#region ProtectionStringGenerator

		internal static string DeleteNetworkGroupsExcept(IEnumerable<uint> NwGroups)
		{
			// An empty list means no group should remain. This branch therefore returns a DELETE
			// that clears all of the device's groups, rather than building a NOT IN over an empty
			// list.
			if (!NwGroups.Any())
				return @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId";
			// string.Join places a comma between the uint values, so the list holds only decimal
			// digits and commas. A single id 5 gives "NOT IN (5)", and ids 1, 2, 3 give "NOT IN
			// (1,2,3)". Select(x => x) passes each value through unchanged.
			return @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId AND ""network_group_id"" NOT IN (" + string.Join(@",", NwGroups.Select(x => x)) + ")";
		}

		/// <summary>
		/// Builds a DELETE for the device's network-group rows whose ids are in NwGroups, as the
		/// opposite of DeleteNetworkGroupsExcept. This method has no branch for an empty set, so it
		/// is meant to be called with at least one id. The sequence is enumerated once, by Join.
		/// </summary>
		internal static string DeleteNetworkGroupsByIds(IEnumerable<uint> NwGroups)
		{
			// The ids are joined with commas and written into the IN list; @deviceId stays bound.
			// For example, ids {2, 9} give "... AND "network_group_id" IN (2,9)", which removes
			// those two groups and leaves the device's other groups in place.
			return @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId AND ""network_group_id"" IN (" + string.Join(@",", NwGroups.Select(x => x)) + ")";
		}
		#endregion


		#region read Query for Remaining interfaces

		// Read network group
		internal static string NetworkGroupSelect = @"SELECT
                 ""network_group_id""
                ,""name""
                ,""access_level""
                ,""is_mono_print_permitted""
                ,""is_color_print_permitted""
                ,""is_mono_copy_permitted""
                ,""is_single_color_copy_permitted""
                ,""is_full_color_copy_permitted""
                ,""is_send_permitted""
                ,""is_fax_tx_permitted""
                ,""is_storing_in_box_permitted""
                ,""is_storing_in_memory_permitted""
                ,""duplex_restriction""
                ,""combine_restriction""
                ,""eco_print_restriction""
            FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId
            ORDER BY ""network_group_id"" ASC";

		// authentication Read

		internal const string AuthenticationSettingSelect = @"SELECT                 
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

		// Read network group authorization setting
		internal const string NetworkGroupSettingSelect = @"SELECT
                ""enable_group_authorization""
            FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";
		#endregion

		#region Insert & Update

		// InsertRestGroup
		internal const string NetworkGroupInsert = @"INSERT INTO ""DeviceNetworkGroup""
               (""device_id""
               ,""network_group_id""
               ,""name""
               ,""access_level""
               ,""is_mono_print_permitted""
               ,""is_color_print_permitted""
               ,""is_mono_copy_permitted""
               ,""is_single_color_copy_permitted""
               ,""is_full_color_copy_permitted""
               ,""is_send_permitted""
               ,""is_fax_tx_permitted""
               ,""is_storing_in_box_permitted""
               ,""is_storing_in_memory_permitted""
               ,""duplex_restriction""
               ,""combine_restriction""
               ,""eco_print_restriction"")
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
		/// Writes one network group: UPDATE OR INSERT changes the row whose device_id and
		/// network_group_id both match the parameters, and inserts a new row when none matches. The
		/// MATCHING pair keeps at most one row per group per device, so calling it again for the
		/// same group replaces that group's flags instead of adding a duplicate. The parameter
		/// names are camelCase, unlike the snake_case names used by the authentication statements,
		/// so the bound object must use these exact names.
		/// </summary>
		internal static string NetworkGroupUpsert =
			@"UPDATE OR INSERT INTO ""DeviceNetworkGroup""
               (""device_id""
               ,""network_group_id""
               ,""name""
               ,""access_level""
               ,""is_mono_print_permitted""
               ,""is_color_print_permitted""
               ,""is_mono_copy_permitted""
               ,""is_single_color_copy_permitted""
               ,""is_full_color_copy_permitted""
               ,""is_send_permitted""
               ,""is_fax_tx_permitted""
               ,""is_storing_in_box_permitted""
               ,""is_storing_in_memory_permitted""
               ,""duplex_restriction""
               ,""combine_restriction""
               ,""eco_print_restriction"")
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
               ,@ecoPrintRestriction) MATCHING (""device_id"", ""network_group_id"")";

		// Insert authentication

		internal const string AuthenticationSettingInsert = @"INSERT INTO ""DeviceAuthenticationSetting""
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

		/// <summary>
		/// Writes the device's single authentication row with UPDATE OR INSERT. It has no MATCHING
		/// list, so the match falls to the table's primary key. enable_group_authorization is not
		/// among its columns; that flag lives in DeviceNetworkGroupSetting and is written by
		/// NetworkGroupSettingInsert or NetworkGroupSettingUpsert. AuthenticationSettingSelect LEFT
		/// JOINs that table back in, so a device with no group-setting row still reads its
		/// authentication row, with a null flag. Each parameter name matches its column name.
		/// </summary>
		internal static string AuthenticationSettingUpsert =
			@"UPDATE OR INSERT INTO ""DeviceAuthenticationSetting""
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

		// NetworkGrouprestsetting Setting
		internal const string NetworkGroupSettingInsert = @"INSERT INTO ""DeviceNetworkGroupSetting""
            (""device_id""
            ,""enable_group_authorization"")
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

		/// <summary>
		/// Writes the device's group-authorization flag with UPDATE OR INSERT and no MATCHING list,
		/// so the existing row is found through the table's primary key. It stores the flag that
		/// AuthenticationSettingSelect reads through its LEFT JOIN and that
		/// NetworkGroupSettingSelect reads directly. When this row is absent, the joined read
		/// returns null for enable_group_authorization instead of dropping the authentication row.
		/// </summary>
		internal static string NetworkGroupSettingUpsert = @"UPDATE OR INSERT INTO ""DeviceNetworkGroupSetting""
            (""device_id""
            ,""enable_group_authorization"")
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

		#endregion

		#region Update Query for Remaining Interfaces

		// Update network group

		internal const string NetworkGroupUpdate = @"UPDATE ""DeviceNetworkGroup""
            SET  ""device_id"" = @deviceId
                ,""name"" = @name
                ,""access_level"" = @accessLevel
                ,""is_mono_print_permitted"" = @isMonoPrintPermitted
                ,""is_color_print_permitted"" = @isColorPrintPermitted
                ,""is_mono_copy_permitted"" = @isMonoCopyPermitted
                ,""is_single_color_copy_permitted"" = @isSingleColorCopyPermitted
                ,""is_full_color_copy_permitted"" = @isFullColorCopyPermitted
                ,""is_send_permitted"" = @isSendPermitted
                ,""is_fax_tx_permitted"" = @isFaxTxPermitted
                ,""is_storing_in_box_permitted"" = @isStoringInBoxPermitted
                ,""is_storing_in_memory_permitted"" = @isStoringInMemoryPermitted
                ,""duplex_restriction"" = @duplexRestriction
                ,""combine_restriction"" = @combineRestriction
                ,""eco_print_restriction"" = @ecoPrintRestriction
            WHERE ""device_id"" = @deviceId AND ""network_group_id"" = @networkGroupId";

		internal const string AuthenticationSettingUpdate = @"UPDATE ""DeviceAuthenticationSetting""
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
                  ,""is_device_not_manage_by_admin"" = @is_device_not_manage_by_admin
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

		//Network restrict update
		internal const string NetworkGroupSettingUpdate = @"UPDATE ""DeviceNetworkGroupSetting""
            SET 
                ""enable_group_authorization"" = @enable_group_authorization
            WHERE ""device_id"" = @deviceId";

		#endregion

		#region Delete Query

		// Delete network group
		internal const string NetworkGroupDelete = @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId";

		// Delete authentication setting
		internal const string AuthenticationSettingDelete = @"DELETE FROM ""DeviceAuthenticationSetting""
            WHERE ""device_id"" = @deviceId";

		// Delete NetworkGrouprest settings
		internal const string NetworkGroupSettingDelete = @"DELETE FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";


		#endregion

		#region Device users

		public static string UsersByIdsSelect =
			@"SELECT * FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId AND ""user_id"" IN (@userIds)";

		/// <summary>
		/// Returns all of the device's users except those whose is_default_device_admin equals 0
		/// being false. A row with 1 is left out. A row with NULL in that column is also left out,
		/// because NULL = 0 is not true in SQL. The column is compared to the number 0, so it is
		/// stored as a numeric flag.
		/// </summary>
		public static string UsersWithoutDefaultDeviceAdminsSelect =
			@"SELECT * FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId AND ""is_default_device_admin""=0";

		/// <summary>
		/// Inserts one device user with a plain INSERT, so a second insert that clashes with a key
		/// or unique constraint fails instead of updating the row. Each parameter name copies its
		/// column name character for character, including the spelling of pwr_user_adddress_book
		/// and def_appl_enbaled. Renaming either a column or a property on the bound object
		/// therefore breaks the binding. The leading newline inside the verbatim string is part of
		/// the SQL text and does not change the statement.
		/// </summary>
		internal const string UserInsert =
			@"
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
		/// Removes all of the device's user rows, whatever their admin flags, unlike
		/// UsersWithoutDefaultDeviceAdminsSelect, which leaves default device admins out. Replacing
		/// a device's users with this and UserInsert means running this delete first and then one
		/// insert per user.
		/// </summary>
		public static string UserDelete = @"DELETE FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId";

		public static string UserByLoginSelect =
			@"SELECT * FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId AND ""login"" = @login";

		internal static string UserCredentialsByLoginsSelect = @"SELECT
                ""login"",
                ""pass""
              FROM ""DeviceUsers""
              WHERE ""device_id"" = @deviceId AND
                ""login"" in (@logins)";

		// read login
		public static string UserLoginSummarySelect =
			@"SELECT ""login""
                                                                 ,""name""
                                                                 ,""authentication_type""
                                                                 ,""is_default_admin""
                                                           FROM ""DeviceUsers"" 
                                                           WHERE ""device_id"" = @deviceId";

		#endregion

		#region Authentication domain

		/// <summary>
		/// Reads the device's authentication domains, each with its name and two server fields. The
		/// query has no ORDER BY, so rows come back in whatever order the database returns them.
		/// </summary>
		internal const string AuthenticationDomainSelect =
			@"SELECT ""name""
                     ,""auth_server_1""
                     ,""auth_server_2""
            FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";

		/// <summary>
		/// Adds one authentication domain for the device. This group has a select, an insert and a
		/// delete but no update, so changing a device's domains with these statements means running
		/// AuthenticationDomainDelete and then inserting each domain again.
		/// </summary>
		internal const string AuthenticationDomainInsert =
			@"INSERT INTO ""DeviceAuthenticationDomain""
            (""device_id""
            ,""name""
            ,""auth_server_1""
            ,""auth_server_2"")
            VALUES
            (@deviceId
            ,@name
            ,@auth_server_1
            ,@auth_server_2)";

		/// <summary>
		/// Removes every authentication domain stored for the device. It is the first step before
		/// the domains are inserted again.
		/// </summary>
		internal const string AuthenticationDomainDelete = @"DELETE FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";

		#endregion

		#region Simple login

		// to Read login
		internal const string SimpleLoginKeySelect =
			@"
            SELECT ""id""
                  ,""icon_id""
                  ,""name""
                  ,""authentication_mode""
                  ,""login_user_name""
                  ,""login_user_name_id""
                  ,""is_password_login""
                  ,""is_local_default_admin"" FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";

		// To fetch login password
		internal const string SimpleLoginPasswordSelect = @"
            SELECT ""id""
                  ,""login_password""
            FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId AND ""id"" in (@ids)";

		// Local login
		internal const string SimpleLoginKeyInsert =
			@"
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

		// to delete
		internal const string SimpleLoginKeyDelete = @"DELETE FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";

		#endregion

		#region PasswordPolicy

		/// <summary>
		/// Saves the device's password policy with UPDATE OR INSERT MATCHING device_id. A device
		/// has at most one policy row, and writing it a second time overwrites the earlier values
		/// instead of adding a row. All nine policy columns are written each time, so any value the
		/// caller leaves null replaces the stored value with null.
		/// </summary>
		internal const string UserPasswordSettingsUpsert =
			@"UPDATE OR INSERT INTO ""DeviceUserPasswordSettings""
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
		/// Reads the device's password-policy row with SELECT *. Because UserPasswordSettingsUpsert
		/// matches on device_id, this returns at most one row, and no row if no policy was ever
		/// saved.
		/// </summary>
		internal const string UserPasswordSettingsSelect = @"SELECT * FROM ""DeviceUserPasswordSettings"" WHERE ""device_id"" = @deviceId";

		#endregion

		#region Lockout

		/// <summary>
		/// Saves the device's lockout settings, namely the enable flag, retries, duration and
		/// target, in one row per device, because the upsert matches on device_id alone. Saving
		/// again replaces all four values for that device.
		/// </summary>
		internal const string UserLockoutSettingsUpsert =
			@"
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
		/// Reads the device's lockout row with SELECT *. There is at most one row because of the
		/// device_id match in UserLockoutSettingsUpsert, and there is none until that upsert has
		/// run for the device.
		/// </summary>
		internal const string UserLockoutSettingsSelect =
			@"SELECT * FROM ""DeviceUserLockoutSettings"" WHERE ""device_id"" = @deviceId";

		#endregion
	}
}
