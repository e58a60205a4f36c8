/*
 * Holds SQL text for the address-book tables (contacts, groups, one-touch keys and fax encryption
 * keys) as string members, plus two builders that produce multi-row INSERT statements. Every
 * select and delete except GetAllContacts and GetAllGroups filters on a @deviceId parameter, so it
 * acts on one device's rows. The builders start from AddContactsHeader or AddGroupsHeader and
 * append one parenthesized tuple per row. Within a tuple, parameter names carry a 1-based row
 * index, and a single unindexed @device_id is shared by all rows. MsSqlQueryProvider returns
 * several of these members directly.
 */
using System;
using System.Linq;
using System.Text;

namespace DeviceQueries2
{
    class AddressBookStatements
    {
        /// <summary>
        /// Unlike the const members, this is a writable static field.
        /// MsSqlQueryProvider.DeleteGroups reads it on every get, so any assignment to it changes
        /// the statement that provider hands out.
        /// </summary>
        public static string DeleteGroupsQuery = @"DELETE  FROM [AddressBookGroup]
                                              WHERE   [device_id] = @deviceId";

        /// <summary>
        /// Uses double-quoted identifiers. Both providers return this field for deleting fax
        /// encryption keys. On SQL Server, double-quoted names parse as identifiers only while
        /// QUOTED_IDENTIFIER is on.
        /// </summary>
        public static string DeleteFaxEncryptionKeysQuery = @"DELETE FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";

        internal const string SelectOneTouchKeys = @"SELECT * FROM AddressBookOneTouchKey  
                                                            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Ends after the column list with no VALUES or SELECT clause, so the caller must append
        /// the row source. The values must follow the order device_id, key_id, display_name,
        /// address_id, address_type.
        /// </summary>
        internal const string InsertOneTouchKeys = @"INSERT INTO AddressBookOneTouchKey            
                                                            ([device_id]
                                                            ,[key_id]
                                                            ,[display_name]
                                                            ,[address_id]
                                                            ,[address_type]) ";

        internal const string DeleteOneTouchKeys = @"DELETE FROM AddressBookOneTouchKey            
                                                            WHERE [device_id] = @deviceId";

        internal const string DeleteContactsByDevice = @"DELETE  FROM [AddressBookContact]
                                                 WHERE   [device_id] = @deviceId";

        internal const string SelectFaxEncryptionKeys = @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Column list only: whatever the caller appends must supply device_id first, then number.
        /// </summary>
        internal const string InsertFaxEncryptionKeys = @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") ";

        /// <summary>
        /// Filters on device and contact id together, so the same contact id stored under another
        /// device is not returned.
        /// </summary>
        internal const string GetContact = @"SELECT  *
                                                      FROM    [AddressBookContact]
                                                      WHERE   [device_id] = @deviceId
                                                              AND [contact_id]=@contactId";

        internal const string GetGroup = @"SELECT  *
                                                    FROM    [AddressBookGroup]
                                                    WHERE   [device_id] = @deviceId
                                                            AND [group_id]=@groupId";

        internal const string GetContacts = @"SELECT  *
                                              FROM    [AddressBookContact]
                                              WHERE   [device_id] = @deviceId";

        /// <summary>
        /// Has no WHERE clause and spans all devices, returning only eight columns. device_id is
        /// included so rows from different devices can be told apart. Login, password and fax
        /// setting columns are left out.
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

        internal const string GetAllGroups = @"SELECT  *
                                                     FROM    [AddressBookGroup]";

        /// <summary>
        /// Lists 34 columns in exactly the order BuildAddContactsQuery emits its placeholders.
        /// Adding, removing or reordering a column here needs the same change in the builder's
        /// appends, or values land in the wrong columns. Ends with "VALUES " so tuples can be
        /// appended directly.
        /// </summary>
        internal const string AddContactsHeader = @"INSERT INTO [AddressBookContact]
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
        /// Nine columns matching, in the same order, the nine placeholders per tuple that
        /// BuildAddGroupsQuery writes. Keep the two in step.
        /// </summary>
        internal const string AddGroupsHeader = @"INSERT INTO [AddressBookGroup]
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
        /// SQL Server's unbounded string type. MsSqlQueryProvider.GetVarcharMax returns the same
        /// text as its own literal rather than reading this constant.
        /// </summary>
        internal const string VarcharMaxType = "VARCHAR(MAX)";

        internal static string BuildAddContactsQuery(int contactsCount)
        {
            StringBuilder stringBuilder = new StringBuilder(AddContactsHeader);
            // Range(1, n) yields 1 to n, so suffixes start at 1 and must match the names the
            // caller binds.
            foreach (var contactIndex in Enumerable.Range(1, contactsCount))
            {
                // Opens the tuple with the shared @device_id. The 33 appends that follow must stay
                // in the header's column order.
                stringBuilder.Append("(@device_id,");
                stringBuilder.Append($"@contact_id{contactIndex},");
                stringBuilder.Append($"@display_name{contactIndex},");
                stringBuilder.Append($"@send_keisyou{contactIndex},");
                stringBuilder.Append($"@display_name_kana{contactIndex},");
                stringBuilder.Append($"@mail_address{contactIndex},");
                stringBuilder.Append($"@send_corp_name{contactIndex},");
                stringBuilder.Append($"@send_post_name{contactIndex},");
                stringBuilder.Append($"@send_addr_name{contactIndex},");
                stringBuilder.Append($"@smb_host_name{contactIndex},");
                stringBuilder.Append($"@smb_path{contactIndex},");
                stringBuilder.Append($"@smb_login_name{contactIndex},");
                stringBuilder.Append($"@smb_login_passwd{contactIndex},");
                stringBuilder.Append($"@smb_port{contactIndex},");
                stringBuilder.Append($"@ftp_path{contactIndex},");
                stringBuilder.Append($"@ftp_host_name{contactIndex},");
                stringBuilder.Append($"@ftp_login_name{contactIndex},");
                stringBuilder.Append($"@ftp_login_passwd{contactIndex},");
                stringBuilder.Append($"@ftp_port{contactIndex},");
                stringBuilder.Append($"@fax_number{contactIndex},");
                stringBuilder.Append($"@fax_subaddress{contactIndex},");
                stringBuilder.Append($"@fax_password{contactIndex},");
                stringBuilder.Append($"@fax_comm_speed{contactIndex},");
                stringBuilder.Append($"@fax_ecm{contactIndex},");
                stringBuilder.Append($"@fax_encrypt_key_number{contactIndex},");
                stringBuilder.Append($"@fax_encryption{contactIndex},");
                stringBuilder.Append($"@fax_encrypt_box_enabled{contactIndex},");
                stringBuilder.Append($"@fax_encrypt_box_id{contactIndex},");
                stringBuilder.Append($"@inet_fax_address{contactIndex},");
                stringBuilder.Append($"@inet_fax_mode{contactIndex},");
                stringBuilder.Append($"@inet_fax_resolution{contactIndex},");
                stringBuilder.Append($"@inet_fax_file_type{contactIndex},");
                stringBuilder.Append($"@inet_fax_send_mode_type{contactIndex},");
                // The last placeholder closes the tuple and adds a comma as row separator; the
                // trim below removes it from the final row.
                stringBuilder.Append($"@inet_fax_data_size{contactIndex}),");
            }
            // Drops the comma after the last tuple. With contactsCount 0 no tuple is appended, so
            // this strips the space after VALUES instead, and the result ends in VALUES with no
            // rows.
            stringBuilder.Length -= 1;
            return stringBuilder.ToString();
        }

        internal static string BuildAddGroupsQuery(int groupsCount)
        {
            StringBuilder stringBuilder = new StringBuilder(AddGroupsHeader);
            foreach (var groupIndex in Enumerable.Range(1, groupsCount))
            {
                // The tuple is split over three appends. Each piece ends in a comma so they join
                // into one list, and only the last piece closes the parenthesis and carries the
                // row separator.
                stringBuilder.Append($"(@device_id, @group_id{groupIndex}, @display_name{groupIndex},");
                stringBuilder.Append($"@display_name_kana{groupIndex}, @id_ftp{groupIndex}, @id_smb{groupIndex},");
                stringBuilder.Append($"@id_fax{groupIndex}, @id_mail{groupIndex}, @id_ifax{groupIndex}),");
            }
            // Removes the final row separator. With groupsCount 0 it trims the header's trailing
            // space instead, leaving a statement ending in VALUES.
            stringBuilder.Length -= 1;
            return stringBuilder.ToString();
        }
    }
}
