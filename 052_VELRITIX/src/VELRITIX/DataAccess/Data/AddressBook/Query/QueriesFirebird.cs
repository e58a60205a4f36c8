/*
 * Holds Firebird SQL for the address book: fixed statements for one-touch keys, contacts, groups
 * and contact passwords, all filtered by device except the GetAll ones. Table and column names are
 * double-quoted, so Firebird matches them case-sensitively. Batch inserts of contacts and groups
 * are built at run time as an EXECUTE BLOCK. Its input list declares a typed local for every
 * suffixed parameter, and its body is one INSERT fed by a UNION ALL of single-row selects from
 * RDB$DATABASE. The names generated here must match those bound by AddressBookDbParamsHelper,
 * which numbers items from 1 as these builders do.
 */
using System.Linq;
using System.Text;

namespace VELRITIX.DataAccess.Data.AddressBook.Query
{
	internal class QueriesFirebird
	{
		internal const string SelectKeys = @"SELECT * FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";
		/// <summary>
		/// Ends after the column list with a trailing space, so a value source such as SELECT or
		/// VALUES must be appended before it can run. The five columns line up with the deviceId,
		/// keyId, displayName, addressId and addressType names produced by SaveOneTouchKeysParams.
		/// </summary>
		internal const string InsertKeys = @"INSERT INTO ""AddressBookOneTouchKey""
                                                            (""device_id""
                                                            ,""key_id""
                                                            ,""display_name""
                                                            ,""address_id""
                                                            ,""address_type"") ";
		/// <summary>
		/// Removes every one-touch key row of one device.
		/// </summary>
		internal const string DeleteKeys = @"DELETE FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";
		/// <summary>
		/// Removes every contact row of one device.
		/// </summary>
		internal const string DeleteContacts = @"DELETE FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";
		/// <summary>
		/// Looks up a single contact by both device id and contact id.
		/// </summary>
		internal const string GetContact =
										@"SELECT * FROM ""AddressBookContact""
                                                    WHERE ""device_id"" = @deviceId
                                                    AND ""contact_id""= @contactId";
		internal const string GetGroup =
										@"SELECT * FROM ""AddressBookGroup""
                                                  WHERE ""device_id"" = @deviceId
                                                  AND ""group_id""= @groupId";
		internal const string GetContacts = @"SELECT * FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";
		/// <summary>
		/// Not filtered by device: returns a reduced set of identifying and destination columns for
		/// every contact in the table.
		/// </summary>
		internal const string GetAllContacts = @"SELECT ""device_id"",
                                                       ""contact_id"" ,
                                                       ""display_name"" ,
                                                       ""mail_address"" ,
                                                       ""smb_host_name"" ,
                                                       ""ftp_host_name"" ,
                                                       ""fax_number"" ,
                                                       ""inet_fax_address""
                                                FROM ""AddressBookContact"" ";
		internal const string GetGroups = @"SELECT * FROM ""AddressBookGroup"" WHERE ""device_id"" = @deviceId";
		/// <summary>
		/// Not filtered by device: returns the group rows of all devices.
		/// </summary>
		internal const string GetAllGroups = @"SELECT * FROM ""AddressBookGroup"" ";


		internal const string AddContacts = @"execute block (@params)
                                              as
                                              begin
                                              INSERT INTO ""AddressBookContact""
                                                    (""device_id"",						
                                                     ""contact_id"",				
                                                     ""display_name"",					
                                                     ""send_keisyou"",					
                                                     ""display_name_kana"",				
                                                     ""mail_address"",					
                                                     ""send_corp_name"",				
                                                     ""send_post_name"",				
                                                     ""send_addr_name"",				
                                                     ""smb_host_name"",					
                                                     ""smb_path"",						
                                                     ""smb_login_name"",				
                                                     ""smb_login_passwd"",				
                                                     ""smb_port"",						
                                                     ""ftp_path"",					
                                                     ""ftp_host_name"",					
                                                     ""ftp_login_name"",				
                                                     ""ftp_login_passwd"",				
                                                     ""ftp_port"",						
                                                     ""fax_number"",				
                                                     ""fax_subaddress"",				
                                                     ""fax_password"",				
                                                     ""fax_comm_speed"",				
                                                     ""fax_ecm"",						
                                                     ""fax_encrypt_key_number"",		
                                                     ""fax_encryption"",				
                                                     ""fax_encrypt_box_enabled"",		
                                                     ""fax_encrypt_box_id"",			
                                                     ""inet_fax_address"",				
                                                     ""inet_fax_mode"",				
                                                     ""inet_fax_resolution"",			
                                                     ""inet_fax_file_type"",			
                                                     ""inet_fax_send_mode_type"",		
                                                     ""inet_fax_data_size"") ";
		internal const string AddGroups = @"execute block (@params)
                                              as
                                              begin
                                            INSERT INTO ""AddressBookGroup""
                                                        (""device_id"",						
                                                        ""group_id"",
                                                        ""display_name"",
                                                        ""display_name_kana"",
                                                        ""id_ftp"", 	
                                                        ""id_smb"", 	
                                                        ""id_fax"", 	
                                                        ""id_mail"",
                                                        ""id_ifax"") ";
		/// <summary>
		/// Firebird's text blob type name.
		/// </summary>
		internal const string GetVarcharMax = "BLOB SUB_TYPE TEXT";


		internal const string GetContactPasswords = @"Select ""smb_login_passwd"", 
                                                            ""ftp_login_passwd"", 
                                                            ""fax_password"",
                                                            ""contact_id"" 
                                                            FROM ""AddressBookContact""
                                                            WHERE ""device_id"" = @deviceId 
                                                            AND  ""contact_id"" IN (@contactIds)";

		internal static string AddContactsQueryWithParams(int contactsCount)
		{
			var query = new StringBuilder(AddContacts);
			// Input declarations of the execute block, where each local gets a Firebird type and
			// is bound to the outer @ parameter of the same name. device_id is declared once and
			// shared by every row.
			var parameters = new StringBuilder("device_id varchar(64) = @device_id");

			foreach (var index in Enumerable.Range(1, contactsCount))
			{
				// Inside the block body, colon-prefixed names read the block's declared locals
				// rather than the command parameters.
				query.Append("SELECT ");
				// For Firebird we must specify each test datatype
				query.Append(":device_id,");
				query.Append($":contact_id{index},");
				query.Append($":display_name{index},");
				query.Append($":send_keisyou{index},");
				query.Append($":display_name_kana{index},");
				query.Append($":mail_address{index},");
				query.Append($":send_corp_name{index},");
				query.Append($":send_post_name{index},");
				query.Append($":send_addr_name{index},");
				query.Append($":smb_host_name{index},");
				query.Append($":smb_path{index},");
				query.Append($":smb_login_name{index},");
				query.Append($":smb_login_passwd{index},");
				query.Append($":smb_port{index},");
				query.Append($":ftp_path{index},");
				query.Append($":ftp_host_name{index},");
				query.Append($":ftp_login_name{index},");
				query.Append($":ftp_login_passwd{index},");
				query.Append($":ftp_port{index},");
				query.Append($":fax_number{index},");
				query.Append($":fax_subaddress{index},");
				query.Append($":fax_password{index},");
				query.Append($":fax_comm_speed{index},");
				query.Append($":fax_ecm{index},");
				query.Append($":fax_encrypt_key_number{index},");
				query.Append($":fax_encryption{index},");
				query.Append($":fax_encrypt_box_enabled{index},");
				query.Append($":fax_encrypt_box_id{index},");
				query.Append($":inet_fax_address{index},");
				query.Append($":inet_fax_mode{index},");
				query.Append($":inet_fax_resolution{index},");
				query.Append($":inet_fax_file_type{index},");
				query.Append($":inet_fax_send_mode_type{index},");
				query.Append($":inet_fax_data_size{index}");

				// RDB$DATABASE holds exactly one row, so each SELECT contributes exactly one
				// inserted row.
				query.Append(" FROM RDB$DATABASE");
				// UNION ALL keeps every row, duplicates included. Only the last row ends the
				// INSERT statement with the semicolon that must come before the closing end.
				query.Append(index != contactsCount ? " UNION ALL " : "; ");

				// The declared types fix each value's type and length inside the block; for
				// example, mail_address is varchar(256) and the three password fields are
				// varchar(8190).
				parameters.Append($@", contact_id{index} INTEGER = @contact_id{index}
                                    , display_name{index} varchar(64) = @display_name{index}
                                    , send_keisyou{index} INTEGER = @send_keisyou{index}
                                    , display_name_kana{index} varchar(64) = @display_name_kana{index}
                                    , mail_address{index} varchar(256) = @mail_address{index}
                                    , send_corp_name{index} varchar(64) = @send_corp_name{index}
                                    , send_post_name{index} varchar(64) = @send_post_name{index}
                                    , send_addr_name{index} varchar(64) = @send_addr_name{index}
                                    , smb_host_name{index} varchar(256) = @smb_host_name{index}
                                    , smb_path{index} varchar(300) = @smb_path{index}
                                    , smb_login_name{index} varchar(64) = @smb_login_name{index}
                                    , smb_login_passwd{index} varchar(8190) = @smb_login_passwd{index}
                                    , smb_port{index} INTEGER = @smb_port{index}
                                    , ftp_path{index} varchar(256) = @ftp_path{index}
                                    , ftp_host_name{index} varchar(64) = @ftp_host_name{index}
                                    , ftp_login_name{index} varchar(64) = @ftp_login_name{index}
                                    , ftp_login_passwd{index} varchar(8190) = @ftp_login_passwd{index}
                                    , ftp_port{index} INTEGER = @ftp_port{index}
                                    , fax_number{index} varchar(64) = @fax_number{index}
                                    , fax_subaddress{index} varchar(64) = @fax_subaddress{index}
                                    , fax_password{index} varchar(8190) = @fax_password{index}
                                    , fax_comm_speed{index} INTEGER = @fax_comm_speed{index}
                                    , fax_ecm{index} INTEGER = @fax_ecm{index}
                                    , fax_encrypt_key_number{index} INTEGER = @fax_encrypt_key_number{index}
                                    , fax_encryption{index} INTEGER = @fax_encryption{index}
                                    , fax_encrypt_box_enabled{index} INTEGER = @fax_encrypt_box_enabled{index}
                                    , fax_encrypt_box_id{index} varchar(64) = @fax_encrypt_box_id{index}
                                    , inet_fax_address{index} varchar(256) = @inet_fax_address{index}
                                    , inet_fax_mode{index} INTEGER = @inet_fax_mode{index}
                                    , inet_fax_resolution{index} INTEGER = @inet_fax_resolution{index}
                                    , inet_fax_file_type{index} INTEGER = @inet_fax_file_type{index}
                                    , inet_fax_send_mode_type{index} INTEGER = @inet_fax_send_mode_type{index}
                                    , inet_fax_data_size{index} INTEGER = @inet_fax_data_size{index}");
			}

			// Runs only after the loop, when every declaration is present; StringBuilder.Replace
			// substitutes every occurrence of @params.
			query.Replace("@params", parameters.ToString());
			// Closes the begin opened in the AddContacts prefix.
			query.Append("end");

			return query.ToString();
		}

		/// <summary>
		/// Builds the insert block for groupsCount groups in the same way as the contact builder.
		/// The five id columns are declared as BLOB(80) to take the comma-joined text produced by
		/// ArrayToString.
		/// </summary>
		internal static string GetGroupsQuery(int groupsCount)
		{
			var query = new StringBuilder(AddGroups);
			var parameters = new StringBuilder("device_id varchar(64) = @device_id");

			foreach (var index in Enumerable.Range(1, groupsCount))
			{
				query.Append("SELECT ");
				// For Firebird we must specify each test datatype
				query.Append(":device_id,");
				query.Append($":group_id{index},");
				query.Append($":display_name{index},");
				query.Append($":display_name_kana{index},");
				query.Append($":id_ftp{index},");
				query.Append($":id_smb{index},");
				query.Append($":id_fax{index},");
				query.Append($":id_mail{index},");
				query.Append($":id_ifax{index}");

				query.Append(" FROM RDB$DATABASE");
				// As in the contact builder, rows are joined by UNION ALL and only the final row
				// gets the semicolon.
				query.Append(index != groupsCount ? " UNION ALL " : "; ");

				parameters.Append($@", group_id{index} INTEGER = @group_id{index}
                                    , display_name{index} varchar(64) = @display_name{index}
                                    , display_name_kana{index} varchar(64) = @display_name_kana{index}
                                    , id_ftp{index} BLOB(80) = @id_ftp{index}
                                    , id_smb{index} BLOB(80) = @id_smb{index}
                                    , id_fax{index} BLOB(80) = @id_fax{index}
                                    , id_mail{index} BLOB(80) = @id_mail{index}
                                    , id_ifax{index} BLOB(80) = @id_ifax{index}");
			}

			// Filled in only after all group declarations have been appended.
			query.Replace("@params", parameters.ToString());
			query.Append("end");

			return query.ToString();
		}

		/// <summary>
		/// Removes every group row of one device.
		/// </summary>
		public static string DeleteGroups = @"DELETE FROM ""AddressBookGroup"" WHERE ""device_id"" = @deviceId";
	}
}
