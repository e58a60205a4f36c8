/*
 * Supplies Firebird-dialect SQL for the address-book tables by overriding each QueryProvider
 * statement member with fixed text. Table and column names are double-quoted throughout, which in
 * Firebird keeps their mixed case exact instead of folding them to upper case. Most getters return
 * their own literal. DeleteFaxEncryptionKeys reads AddressBookStatements, while DeleteGroups and
 * both parameterized builders delegate to AddressBookQueries. The insert members end after their
 * column lists, so text must be appended before they can run.
 */
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;
namespace VELRITIX.DataAccess.Data.AddressBook.Query
{
    /// <summary>
    /// Holds no state: every member returns constant text or the result of a static call.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string AddContacts
        {
            get
            {
                // Opens a Firebird EXECUTE BLOCK, with the literal token @params where the block's
                // input parameter list goes. Then comes an INSERT column list with the same 34
                // columns, in the same order, as the SQL Server header. The string stops there
                // with the block still open, so the remainder of the block has to be appended
                // before the text is valid.
                return @"execute block (@params)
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
            }
        }

        public override string AddGroups
        {
            get
            {
                // Same EXECUTE BLOCK opening as AddContacts, followed by the nine group columns in
                // the order the group builder writes its placeholders.
                return @"execute block (@params)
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
            }
        }

        public override string DeleteContacts
        {
            get
            {
                // Deletes every contact row of the device bound to @deviceId.
                return @"DELETE FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";
            }
        }

        public override string DeleteGroups
        {
            get
            {
                return AddressBookQueries.DeleteGroupsQuery;
            }
        }

        public override string DeleteKeys
        {
            get
            {
                // The quotes matter here: unquoted, Firebird would resolve the name as
                // ADDRESSBOOKONETOUCHKEY.
                return @"DELETE FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";

            }
        }
        public override string SelectFaxEncryptionKeys
        {
            get
            {
                // Returns only the number column, one row per stored key of the device.
                return @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";
            }
        }

        public override string InsertFaxEncryptionKeys
        {
            get
            {
                // Column list only: the appended values or select must supply device_id, then
                // number.
                return @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") ";
            }
        }

        public override string DeleteFaxEncryptionKeys
        {
            get
            {
                // Reads the writable static AddressBookStatements.DeleteFaxEncryptionKeysQuery on
                // each get, so it returns whatever that field holds at the time. Its text is
                // already double-quoted for this dialect.
                return AddressBookStatements.DeleteFaxEncryptionKeysQuery;
            }
        }
        public override string GetAllContacts
        {
            get
            {
                // Spans all devices and returns only the eight summary columns, with device_id
                // kept so rows can be grouped by device.
                return @"SELECT ""device_id"",
                                                       ""contact_id"" ,
                                                       ""display_name"" ,
                                                       ""mail_address"" ,
                                                       ""smb_host_name"" ,
                                                       ""ftp_host_name"" ,
                                                       ""fax_number"" ,
                                                       ""inet_fax_address""
                                                FROM ""AddressBookContact"" ";
            }
        }

        public override string GetAllGroups
        {
            get
            {
                // All columns of every group across all devices.
                return @"SELECT * FROM ""AddressBookGroup"" ";
            }
        }

        public override string GetContact
        {
            get
            {
                // Both conditions are needed: contact_id alone would also match rows with that id
                // under other devices.
                return @"SELECT * FROM ""AddressBookContact""
                                                    WHERE ""device_id"" = @deviceId
                                                    AND ""contact_id""= @contactId";
            }
        }

        public override string GetContacts
        {
            get
            {
                return @"SELECT * FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";
            }
        }

        public override string GetGroup
        {
            get
            {
                // Same two-part lookup as GetContact, on device and group id.
                return @"SELECT * FROM ""AddressBookGroup""
                                                  WHERE ""device_id"" = @deviceId
                                                  AND ""group_id""= @groupId";
            }
        }

        public override string GetGroups
        {
            get
            {
                return @"SELECT * FROM ""AddressBookGroup"" WHERE ""device_id"" = @deviceId";
            }
        }

        public override string InsertKeys
        {
            get
            {
                // Values appended by the caller must follow the order device_id, key_id,
                // display_name, address_id, address_type.
                return @"INSERT INTO ""AddressBookOneTouchKey""
                                                            (""device_id""
                                                            ,""key_id""
                                                            ,""display_name""
                                                            ,""address_id""
                                                            ,""address_type"") ";
            }
        }

        public override string GetVarcharMax
        {
            get
            {
                // Firebird has no VARCHAR(MAX). A text-subtype BLOB is its unbounded character
                // type, so this fills the role VARCHAR(MAX) has in the SQL Server provider.
                return "BLOB SUB_TYPE TEXT";
            }
        }

        public override string SelectKeys
        {
            get
            {
                // All one-touch keys of the device bound to @deviceId.
                return @"SELECT * FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";
            }
        }

        public override string GetContactPasswords
        {
            get
            {
                // Same result shape as the SQL Server version: the three password columns plus
                // contact_id. Rows are limited to @deviceId and the ids bound to @contactIds.
                return @"Select ""smb_login_passwd"", 
                                                            ""ftp_login_passwd"", 
                                                            ""fax_password"",
                                                            ""contact_id"" 
                                                            FROM ""AddressBookContact""
                                                            WHERE ""device_id"" = @deviceId 
                                                            AND  ""contact_id"" IN (@contactIds)";
            }
        }

        /// <summary>
        /// Passes the count straight to AddressBookQueries.BuildAddContactsQuery and returns its
        /// text unchanged. It does not use the EXECUTE BLOCK text from AddContacts.
        /// </summary>
        public override string GetAddContactsQueryWithParams(int contactsCount)
        {
            return AddressBookQueries.BuildAddContactsQuery(contactsCount);
        }

        /// <summary>
        /// Same pass-through for groups, to AddressBookQueries.BuildAddGroupsQuery.
        /// </summary>
        public override string GetAddGroupsQueryWithParams(int groupsCount)
        {
            return AddressBookQueries.BuildAddGroupsQuery(groupsCount);
        }

    }
}
