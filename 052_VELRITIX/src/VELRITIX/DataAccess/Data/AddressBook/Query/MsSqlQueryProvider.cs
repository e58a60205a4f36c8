/*
 * Supplies SQL Server statements for the address-book tables by overriding each QueryProvider
 * member with fixed text, with bracketed identifiers for most tables. Many literals repeat the
 * text of constants in AddressBookStatements. DeleteGroups, DeleteFaxEncryptionKeys and both
 * parameterized builders read that class directly, so edits to those members reach this provider.
 * The fax encryption key statements use double-quoted names instead of brackets. Insert members
 * end at their column list or at VALUES, and the builders supply matching placeholder tuples.
 */
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.AddressBook.Query
{
    /// <summary>
    /// Holds no state: every member returns constant text or delegates to AddressBookStatements.
    /// </summary>
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string AddContacts
        {
            get
            {
                // Ends in VALUES with 34 columns in the same order as AddContactsHeader, which
                // GetAddContactsQueryWithParams builds on. Any tuple appended here must follow
                // this order.
                return @"INSERT INTO [AddressBookContact]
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
            }
        }

        public override string AddGroups
        {
            get
            {
                // Nine group columns ending in VALUES, matching AddGroupsHeader column for column.
                return @"INSERT INTO [AddressBookGroup]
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
            }
        }

        public override string DeleteContacts
        {
            get
            {
                // Removes all contacts of the device bound to @deviceId.
                return @"DELETE  FROM [AddressBookContact]
                                                 WHERE   [device_id] = @deviceId";
            }
        }

        public override string DeleteGroups
        {
            get
            {
                // Reads the writable static AddressBookStatements.DeleteGroupsQuery on each get
                // rather than a literal, so an assignment to that field changes what this returns.
                return AddressBookStatements.DeleteGroupsQuery;
            }
        }

        public override string DeleteKeys
        {
            get
            {
                // The table name is left unbracketed, which SQL Server accepts because it contains
                // no spaces or reserved words.
                return @"DELETE FROM AddressBookOneTouchKey            
                                                            WHERE [device_id] = @deviceId";
            }
        }

        public override string SelectFaxEncryptionKeys
        {
            get
            {
                // Double-quoted names resolve as identifiers in SQL Server only while
                // QUOTED_IDENTIFIER is on; with it off they parse as string literals.
                return @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";
            }
        }

        public override string InsertFaxEncryptionKeys
        {
            get
            {
                // Column list only: the appended values must supply device_id, then number, under
                // the same QUOTED_IDENTIFIER condition.
                return @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") ";
            }
        }

        public override string DeleteFaxEncryptionKeys
        {
            get
            {
                // Shares this statement text with the Firebird provider through
                // AddressBookStatements, so both delete through identical SQL.
                return AddressBookStatements.DeleteFaxEncryptionKeysQuery;
            }
        }

        public override string GetAllContacts
        {
            get
            {
                // No device filter: returns summary columns of every contact, with device_id
                // included to tell devices apart.
                return @"SELECT [device_id],  
                                                      [contact_id] ,
                                                      [display_name] ,
                                                      [mail_address] ,
                                                      [smb_host_name] ,
                                                      [ftp_host_name] ,
                                                      [fax_number] ,
                                                      [inet_fax_address]
                                              FROM    [AddressBookContact]";
            }
        }

        public override string GetAllGroups
        {
            get
            {
                // Every group row across all devices.
                return @"SELECT  *
                                                     FROM    [AddressBookGroup]";
            }
        }

        public override string GetContact
        {
            get
            {
                // Filters on both ids, so a contact id present under several devices yields only
                // the row for @deviceId.
                return @"SELECT  *
                                                      FROM    [AddressBookContact]
                                                      WHERE   [device_id] = @deviceId
                                                              AND [contact_id]=@contactId";
            }
        }

        public override string GetContacts
        {
            get
            {
                return @"SELECT  *
                                              FROM    [AddressBookContact]
                                              WHERE   [device_id] = @deviceId";
            }
        }

        public override string GetGroup
        {
            get
            {
                // Same two-part key lookup for a single group.
                return @"SELECT  *
                                                    FROM    [AddressBookGroup]
                                                    WHERE   [device_id] = @deviceId
                                                            AND [group_id]=@groupId";
            }
        }

        public override string GetGroups
        {
            get
            {
                return @"SELECT  *
                                                     FROM    [AddressBookGroup]
                                                     WHERE   [device_id] = @deviceId";
            }
        }

        public override string InsertKeys
        {
            get
            {
                // Column list without VALUES. The caller appends rows giving device_id, key_id,
                // display_name, address_id and address_type in that order.
                return @"INSERT INTO AddressBookOneTouchKey            
                                                            ([device_id]
                                                            ,[key_id]
                                                            ,[display_name]
                                                            ,[address_id]
                                                            ,[address_type]) ";
            }
        }

        public override string SelectKeys
        {
            get
            {
                // All one-touch keys of the device bound to @deviceId.
                return @"SELECT * FROM AddressBookOneTouchKey  
                                                            WHERE [device_id] = @deviceId";
            }
        }

        public override string GetAddContactsQueryWithParams(int contactsCount)
        {
            // Builds the multi-row contact insert: for contactsCount 2 that is two tuples and 1 +
            // 33 × 2 = 67 parameters. SQL Server accepts at most 2100 parameters per request, so
            // one call covers at most 63 contacts (1 + 33 × 63 = 2080; 64 would need 2113).
            return AddressBookStatements.BuildAddContactsQuery(contactsCount);
        }

        public override string GetAddGroupsQueryWithParams(int groupsCount)
        {
            // Group counterpart: for groupsCount 3, three tuples and 1 + 8 × 3 = 25 parameters.
            // Under the 2100-parameter cap one statement holds at most 262 groups (1 + 8 × 262 =
            // 2097).
            return AddressBookStatements.BuildAddGroupsQuery(groupsCount);
        }

        public override string GetVarcharMax
        {
            get
            {
                // Literal equal to AddressBookStatements.VarcharMaxType, not a read of that
                // constant, so changing one does not change the other.
                return "VARCHAR(MAX)";
            }
        }

        public override string GetContactPasswords
        {
            get
            {
                // Returns smb_login_passwd, ftp_login_passwd and fax_password with contact_id,
                // restricted to @deviceId and the ids bound to @contactIds.
                return @"Select [smb_login_passwd], 
                                                            [ftp_login_passwd], 
                                                            [fax_password],
                                                            [contact_id] 
                                                            FROM [AddressBookContact]
                                                            Where [device_id] = @deviceId 
                                                            AND  [contact_id] IN (@contactIds)";
            }
        }
    }
}
