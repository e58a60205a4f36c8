/*
 * Holds the SQL text for the address book tables and builds Firebird EXECUTE BLOCK statements that
 * insert many contacts or groups in one round trip. Most fixed strings filter by a @deviceId
 * placeholder, which AddressBookParameters.CreateDeviceParams supplies. The two builders start
 * from the block templates and append one SELECT per row, joined by UNION ALL. They then
 * substitute the block's declared input parameters for the @params token. The names they declare
 * carry suffixes 1..count, so they match the parameters
 * AddressBookParameters.CreateContactListParams or CreateGroupListParams produce for a list of the
 * same length.
 */
using System;
using System.Linq;
using System.Text;
using OBROVIK.DataAccess.DbController.Controller;

namespace DeviceQueries2
{
    /// <summary>
    /// All members are constants or static, so no instance holds any state.
    /// </summary>
    internal class AddressBookQueries
    {
        internal const string SelectKeysQuery = "SELECT * FROM \"AddressBookOneTouchKey\" WHERE \"device_id\" = @deviceId";

        /// <summary>
        /// The text ends after the column list with a trailing space, so a SELECT or VALUES part
        /// has to be appended before it can run.
        /// </summary>
        internal const string InsertKeysQuery = @"INSERT INTO ""AddressBookOneTouchKey""
                                                            (""device_id""
                                                            ,""key_id""
                                                            ,""display_name""
                                                            ,""address_id""
                                                            ,""address_type"") ";

        internal const string DeleteKeysQuery = "DELETE FROM \"AddressBookOneTouchKey\" WHERE \"device_id\" = @deviceId";

        /// <summary>
        /// Removes contact rows only. Group rows of the same device are removed separately by
        /// DeleteGroupsQuery.
        /// </summary>
        internal const string DeleteContactsQuery = "DELETE FROM \"AddressBookContact\" WHERE \"device_id\" = @deviceId";

        internal const string GetContactQuery = @"SELECT * FROM ""AddressBookContact""
                                                    WHERE ""device_id"" = @deviceId
                                                    AND ""contact_id""= @contactId";

        internal const string GetGroupQuery = @"SELECT * FROM ""AddressBookGroup""
                                                  WHERE ""device_id"" = @deviceId
                                                  AND ""group_id""= @groupId";

        /// <summary>
        /// Returns every column of every contact in one device, including the stored password
        /// columns.
        /// </summary>
        internal const string GetContactsQuery = "SELECT * FROM \"AddressBookContact\" WHERE \"device_id\" = @deviceId";

        /// <summary>
        /// Selects a fixed subset of contact columns across every device, with no WHERE clause and
        /// no placeholders. Passwords and most transfer settings are left out.
        /// </summary>
        internal const string GetAllContactsQuery = @"SELECT ""device_id"",
                                                       ""contact_id"" ,
                                                       ""display_name"" ,
                                                       ""mail_address"" ,
                                                       ""smb_host_name"" ,
                                                       ""ftp_host_name"" ,
                                                       ""fax_number"" ,
                                                       ""inet_fax_address""
                                                FROM ""AddressBookContact"" ";

        /// <summary>
        /// Returns every group of one device with all columns, including the comma-separated id
        /// lists.
        /// </summary>
        internal const string GetGroupsQuery = "SELECT * FROM \"AddressBookGroup\" WHERE \"device_id\" = @deviceId";

        /// <summary>
        /// Has no filter, so it returns the groups of all devices.
        /// </summary>
        internal const string GetAllGroupsQuery = "SELECT * FROM \"AddressBookGroup\" ";

        internal const string AddContactsBlockQuery = @"execute block (@params)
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

        /// <summary>
        /// Group counterpart of AddContactsBlockQuery, with nine columns, completed by
        /// BuildAddGroupsQuery.
        /// </summary>
        internal const string AddGroupsBlockQuery = @"execute block (@params)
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
        /// Firebird type name for a text blob, a text column with no declared length.
        /// </summary>
        internal const string VarcharMaxSql = "BLOB SUB_TYPE TEXT";

        public static string DeleteGroupsQuery = "DELETE FROM \"AddressBookGroup\" WHERE \"device_id\" = @deviceId";

        internal const string GetContactPasswordsQuery = @"Select ""smb_login_passwd"", 
                                                            ""ftp_login_passwd"", 
                                                            ""fax_password"",
                                                            ""contact_id"" 
                                                            FROM ""AddressBookContact""
                                                            WHERE ""device_id"" = @deviceId 
                                                            AND  ""contact_id"" IN (@contactIds)";

        /// <summary>
        /// For count n, returns EXECUTE BLOCK (declarations) AS BEGIN INSERT ... SELECT row 1 FROM
        /// RDB$DATABASE UNION ALL ... SELECT row n FROM RDB$DATABASE; end. A count of 0 appends no
        /// SELECT at all. A negative count makes Enumerable.Range throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string BuildAddContactsQuery(int count)
        {
            var query = new StringBuilder(AddressBookQueries.AddContactsBlockQuery);
            // The declaration list starts with one shared device id, so every row reads the same
            // :device_id rather than a value of its own.
            var parameters = new StringBuilder("device_id varchar(64) = @device_id");

            foreach (var index in Enumerable.Range(1, count))
            {
                // Inside the block body, inputs are read with a colon prefix. The @ names appear
                // only in the declarations, where the provider binds the parameters.
                query.Append("SELECT ");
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
                // RDB$DATABASE is Firebird's one-row system table, so each SELECT yields exactly
                // one row built from the block's inputs.
                query.Append($" FROM RDB$DATABASE");
                // Rows are joined with UNION ALL. Only the last row ends with a semicolon, which
                // closes the INSERT before the end that is appended later.
                query.Append(index != count ? " UNION ALL " : "; ");
                // Declares each input with its SQL type and binds it to the @ parameter of the
                // same name, so the block receives each value under the type and length declared
                // here. For index 2 this adds ", contact_id2 INTEGER = @contact_id2" followed by
                // the other declarations, in the same order as the SELECT list. Each declaration
                // after the first starts with a comma because the list already opens with
                // device_id.
                parameters.Append($", contact_id{index} INTEGER = @contact_id{index}\r\n" +
                                    $", display_name{index} varchar(64) = @display_name{index}\r\n" +
                                    $", send_keisyou{index} INTEGER = @send_keisyou{index}\r\n" +
                                    $", display_name_kana{index} varchar(64) = @display_name_kana{index}\r\n" +
                                    $", mail_address{index} varchar(256) = @mail_address{index}\r\n" +
                                    $", send_corp_name{index} varchar(64) = @send_corp_name{index}\r\n" +
                                    $", send_post_name{index} varchar(64) = @send_post_name{index}\r\n" +
                                    $", send_addr_name{index} varchar(64) = @send_addr_name{index}\r\n" +
                                    $", smb_host_name{index} varchar(256) = @smb_host_name{index}\r\n" +
                                    $", smb_path{index} varchar(300) = @smb_path{index}\r\n" +
                                    $", smb_login_name{index} varchar(64) = @smb_login_name{index}\r\n" +
                                    $", smb_login_passwd{index} varchar(8190) = @smb_login_passwd{index}\r\n" +
                                    $", smb_port{index} INTEGER = @smb_port{index}\r\n" +
                                    $", ftp_path{index} varchar(256) = @ftp_path{index}\r\n" +
                                    $", ftp_host_name{index} varchar(64) = @ftp_host_name{index}\r\n" +
                                    $", ftp_login_name{index} varchar(64) = @ftp_login_name{index}\r\n" +
                                    $", ftp_login_passwd{index} varchar(8190) = @ftp_login_passwd{index}\r\n" +
                                    $", ftp_port{index} INTEGER = @ftp_port{index}\r\n" +
                                    $", fax_number{index} varchar(64) = @fax_number{index}\r\n" +
                                    $", fax_subaddress{index} varchar(64) = @fax_subaddress{index}\r\n" +
                                    $", fax_password{index} varchar(8190) = @fax_password{index}\r\n" +
                                    $", fax_comm_speed{index} INTEGER = @fax_comm_speed{index}\r\n" +
                                    $", fax_ecm{index} INTEGER = @fax_ecm{index}\r\n" +
                                    $", fax_encrypt_key_number{index} INTEGER = @fax_encrypt_key_number{index}\r\n" +
                                    $", fax_encryption{index} INTEGER = @fax_encryption{index}\r\n" +
                                    $", fax_encrypt_box_enabled{index} INTEGER = @fax_encrypt_box_enabled{index}\r\n" +
                                    $", fax_encrypt_box_id{index} varchar(64) = @fax_encrypt_box_id{index}\r\n" +
                                    $", inet_fax_address{index} varchar(256) = @inet_fax_address{index}\r\n" +
                                    $", inet_fax_mode{index} INTEGER = @inet_fax_mode{index}\r\n" +
                                    $", inet_fax_resolution{index} INTEGER = @inet_fax_resolution{index}\r\n" +
                                    $", inet_fax_file_type{index} INTEGER = @inet_fax_file_type{index}\r\n" +
                                    $", inet_fax_send_mode_type{index} INTEGER = @inet_fax_send_mode_type{index}\r\n" +
                                    $", inet_fax_data_size{index} INTEGER = @inet_fax_data_size{index}");
            }

            // Substitution runs after the loop because only then is the declaration list complete.
            // The appended SELECT text uses colon prefixes, so the token @params occurs only once,
            // in the template.
            query.Replace("@params", parameters.ToString());
            // Closes the block opened by the template's begin. It is appended after the
            // replacement, so it is never part of the substituted text.
            query.Append("end");
            return query.ToString();
        }

        /// <summary>
        /// Same construction as BuildAddContactsQuery with nine values per row. For count 2 it
        /// emits two SELECTs, reading :group_id1 and :group_id2, joined by UNION ALL.
        /// </summary>
        internal static string BuildAddGroupsQuery(int count)
        {
            var query = new StringBuilder(AddressBookQueries.AddGroupsBlockQuery);
            // As for contacts, one shared device_id is declared ahead of the per-group inputs,
            // matching the device_id parameter created first by CreateGroupListParams.
            var parameters = new StringBuilder("device_id varchar(64) = @device_id");
            foreach (var index in Enumerable.Range(1, count))
            {
                query.Append("SELECT ");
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
                // Puts UNION ALL between rows and a closing semicolon after the last row, as in
                // the contact builder.
                query.Append(index != count ? " UNION ALL " : "; ");
                // The five member id lists are declared as text blobs. Each one receives the
                // comma-separated text built by AddressBookParameters.JoinIds.
                parameters.Append($", group_id{index} INTEGER = @group_id{index}\r\n      , display_name{index} varchar(64) = @display_name{index}\r\n                                    , display_name_kana{index} varchar(64) = @display_name_kana{index}\r\n                                    , id_ftp{index} BLOB SUB_TYPE TEXT = @id_ftp{index}\r\n                                    , id_smb{index} BLOB SUB_TYPE TEXT = @id_smb{index}\r\n                                    , id_fax{index} BLOB SUB_TYPE TEXT = @id_fax{index}\r\n                                    , id_mail{index} BLOB SUB_TYPE TEXT = @id_mail{index}\r\n                                    , id_ifax{index} BLOB SUB_TYPE TEXT = @id_ifax{index}");
            }
            // Runs only after every group has been declared, then the block is closed.
            query.Replace("@params", parameters.ToString());
            query.Append("end");
            return query.ToString();
        }
    }
}
