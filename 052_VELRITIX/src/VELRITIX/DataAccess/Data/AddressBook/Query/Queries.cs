/*
 * Holds the SQL text for the address book tables: one-touch keys, groups, contacts and fax
 * encryption keys. Nearly every statement is limited to one device through @deviceId;
 * GetAllContacts and GetAllGroups read every device. The key and fax-key insert texts stop after
 * their column lists, so the caller must append the row values. The two builder methods append
 * numbered parameter tuples to the contact and group insert prefixes so that many rows go in one
 * statement. All rows in one built statement share a single @device_id.
 */
using System.Linq;
using System.Text;

namespace VELRITIX.DataAccess.Data.AddressBook.Query
{
    internal class Queries
    {
        /// <summary>
        /// Returns every column of every one-touch key stored for the given device.
        /// </summary>
        internal const string SelectKeys = @"SELECT * FROM AddressBookOneTouchKey  
                                                            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Ends after the column list with a trailing space and no VALUES clause, so the caller
        /// must append a VALUES or SELECT part that supplies five values in exactly this column
        /// order.
        /// </summary>
        internal const string InsertKeys = @"INSERT INTO AddressBookOneTouchKey            
                                                            ([device_id]
                                                            ,[key_id]
                                                            ,[display_name]
                                                            ,[address_id]
                                                            ,[address_type]) ";

        /// <summary>
        /// Removes every one-touch key of the device, whatever its key_id.
        /// </summary>
        internal const string DeleteKeys = @"DELETE FROM AddressBookOneTouchKey            
                                                            WHERE [device_id] = @deviceId";
        /// <summary>
        /// Removes all groups of the device in one statement; the contacts that follow are deleted
        /// separately by DeleteContacts.
        /// </summary>
        public static string DeleteGroups = @"DELETE  FROM [AddressBookGroup]
                                              WHERE   [device_id] = @deviceId";

        internal const string DeleteContacts = @"DELETE  FROM [AddressBookContact]
                                                 WHERE   [device_id] = @deviceId";

        /// <summary>
        /// Uses double-quoted identifiers instead of brackets, and returns only the number column
        /// for the device.
        /// </summary>
        internal const string SelectFaxEncryptionKeys = @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Like InsertKeys, this is only the head of an insert; the caller appends the values for
        /// device_id and number in that order.
        /// </summary>
        internal const string InsertFaxEncryptionKeys = @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") ";

        public static string DeleteFaxEncryptionKeys = @"DELETE FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Looks up one contact by the pair of device id and contact id; both parameters must be
        /// supplied.
        /// </summary>
        internal const string GetContact = @"SELECT  *
                                                      FROM    [AddressBookContact]
                                                      WHERE   [device_id] = @deviceId
                                                              AND [contact_id]=@contactId";

        internal const string GetGroup = @"SELECT  *
                                                    FROM    [AddressBookGroup]
                                                    WHERE   [device_id] = @deviceId
                                                            AND [group_id]=@groupId";

        /// <summary>
        /// Reads every column of every contact of one device, including the stored login passwords.
        /// </summary>
        internal const string GetContacts = @"SELECT  *
                                              FROM    [AddressBookContact]
                                              WHERE   [device_id] = @deviceId";

        /// <summary>
        /// Has no WHERE clause, so it spans contacts of all devices. It returns only the listed
        /// eight columns, so no password, port or path column is in its result.
        /// </summary>
        internal const string GetAllContacts = @"SELECT [device_id],  
                                                      [contact_id] ,
                                                      [display_name] ,
                                                      [mail_address] ,
                                                      [smb_host_name] ,
                                                      [ftp_host_name] ,
                                                      [fax_number] ,
                                                      [inet_fax_address]
                                              FROM    [AddressBookContact]";

        internal const string GetGroups = @"SELECT  *
                                                     FROM    [AddressBookGroup]
                                                     WHERE   [device_id] = @deviceId";

        /// <summary>
        /// Returns groups of every device, with no device filter.
        /// </summary>
        internal const string GetAllGroups = @"SELECT  *
                                                     FROM    [AddressBookGroup]";

        /// <summary>
        /// Lists 34 columns ending in "VALUES ". AddContactsQueryWithParams emits the parameters of
        /// each tuple in this same order, so inserting, removing or moving a column here needs the
        /// same change there.
        /// </summary>
        internal const string AddContacts = @"INSERT INTO [AddressBookContact]
                                                    ([device_id],						
                                                     [contact_id],					
                                                     [display_name],					
                                                     [send_keisyou],					
                                                     [display_name_kana],				
                                                     [mail_address],					
                                                     [send_corp_name],				
                                                     [send_post_name],				
                                                     [send_addr_name],				
                                                     [smb_host_name],					
                                                     [smb_path],						
                                                     [smb_login_name],				
                                                     [smb_login_passwd],				
                                                     [smb_port],						
                                                     [ftp_path],					
                                                     [ftp_host_name],					
                                                     [ftp_login_name],				
                                                     [ftp_login_passwd],				
                                                     [ftp_port],						
                                                     [fax_number],					
                                                     [fax_subaddress],				
                                                     [fax_password],					
                                                     [fax_comm_speed],				
                                                     [fax_ecm],						
                                                     [fax_encrypt_key_number],		
                                                     [fax_encryption],				
                                                     [fax_encrypt_box_enabled],		
                                                     [fax_encrypt_box_id],			
                                                     [inet_fax_address],				
                                                     [inet_fax_mode],					
                                                     [inet_fax_resolution],			
                                                     [inet_fax_file_type],			
                                                     [inet_fax_send_mode_type],		
                                                     [inet_fax_data_size])
                                              VALUES ";

        /// <summary>
        /// Lists nine columns ending in "VALUES ", matched one for one by the tuple that
        /// GetGroupsQuery builds.
        /// </summary>
        internal const string AddGroups = @"INSERT INTO [AddressBookGroup]
                                                        ([device_id],						
                                                         [group_id],
                                                         [display_name],
                                                         [display_name_kana],	
                                                         [id_ftp], 	
                                                         [id_smb], 	
                                                         [id_fax], 	
                                                         [id_mail],
                                                         [id_ifax])
                                              VALUES ";

        internal const string GetContactPasswords = @"Select [smb_login_passwd], 
                                                            [ftp_login_passwd], 
                                                            [fax_password],
                                                            [contact_id] 
                                                            FROM [AddressBookContact]
                                                            Where [device_id] = @deviceId 
                                                            AND  [contact_id] IN (@contactIds)";

        /// <summary>
        /// Type name kept as plain text rather than a statement.
        /// </summary>
        internal const string GetVarcharMax = "VARCHAR(MAX)";

        internal static string AddContactsQueryWithParams(int contactsCount)
        {
            var sbInsertValues = new StringBuilder(AddContacts);

            // Enumerable.Range starts at 1, so the suffixes are 1-based. A count of 0 gives no
            // iterations, and a negative count makes Range throw ArgumentOutOfRangeException.
            foreach (int index in Enumerable.Range(1, contactsCount))
            {
                sbInsertValues.Append("(@device_id,");
                sbInsertValues.Append($"@contact_id{index},");
                sbInsertValues.Append($"@display_name{index},");
                sbInsertValues.Append($"@send_keisyou{index},");
                sbInsertValues.Append($"@display_name_kana{index},");
                sbInsertValues.Append($"@mail_address{index},");
                sbInsertValues.Append($"@send_corp_name{index},");
                sbInsertValues.Append($"@send_post_name{index},");
                sbInsertValues.Append($"@send_addr_name{index},");
                sbInsertValues.Append($"@smb_host_name{index},");
                sbInsertValues.Append($"@smb_path{index},");
                sbInsertValues.Append($"@smb_login_name{index},");
                sbInsertValues.Append($"@smb_login_passwd{index},");
                sbInsertValues.Append($"@smb_port{index},");
                sbInsertValues.Append($"@ftp_path{index},");
                sbInsertValues.Append($"@ftp_host_name{index},");
                sbInsertValues.Append($"@ftp_login_name{index},");
                sbInsertValues.Append($"@ftp_login_passwd{index},");
                sbInsertValues.Append($"@ftp_port{index},");
                sbInsertValues.Append($"@fax_number{index},");
                sbInsertValues.Append($"@fax_subaddress{index},");
                sbInsertValues.Append($"@fax_password{index},");
                sbInsertValues.Append($"@fax_comm_speed{index},");
                sbInsertValues.Append($"@fax_ecm{index},");
                sbInsertValues.Append($"@fax_encrypt_key_number{index},");
                sbInsertValues.Append($"@fax_encryption{index},");
                sbInsertValues.Append($"@fax_encrypt_box_enabled{index},");
                sbInsertValues.Append($"@fax_encrypt_box_id{index},");
                sbInsertValues.Append($"@inet_fax_address{index},");
                sbInsertValues.Append($"@inet_fax_mode{index},");
                sbInsertValues.Append($"@inet_fax_resolution{index},");
                sbInsertValues.Append($"@inet_fax_file_type{index},");
                sbInsertValues.Append($"@inet_fax_send_mode_type{index},");
                sbInsertValues.Append($"@inet_fax_data_size{index}),");
            }
            // Drops the comma after the last tuple. With a count of 0 no tuple exists, so this
            // trims the trailing space of "VALUES " instead, leaving a statement with no rows.
            sbInsertValues.Length--;

            return sbInsertValues.ToString();
        }

        internal static string GetGroupsQuery(int groupsCount)
        {
            var sbInsertValues = new StringBuilder(AddGroups);

            foreach (int index in Enumerable.Range(1, groupsCount))
            {
                sbInsertValues.Append("(@device_id, ");
                sbInsertValues.Append($"@group_id{index}, @display_name{index},");
                sbInsertValues.Append($"@display_name_kana{index}, @id_ftp{index}, @id_smb{index},");
                sbInsertValues.Append($"@id_fax{index}, @id_mail{index}, @id_ifax{index}),");
            }
            // Removes the comma after the final tuple. As with contacts, a count of 0 trims the
            // space after VALUES instead.
            sbInsertValues.Length--;

            return sbInsertValues.ToString();
        }
    }
}
