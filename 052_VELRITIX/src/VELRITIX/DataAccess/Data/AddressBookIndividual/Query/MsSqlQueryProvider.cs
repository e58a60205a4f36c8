/*
 * Supplies the SQL Server form of the address-book statements by overriding each QueryProvider
 * member with bracket-quoted text that parallels the constants in AddressBookStatements. Selects
 * and deletes are complete statements filtered on @deviceId, plus @contactId, @groupId or
 * @propertyId where needed. The contact, group and local-user inserts end with VALUES and a space,
 * while the key and fax-key inserts end after their column lists. The GetAdd...QueryWithParams
 * methods pass their count or list to the AddressBookStatements builders, which build from that
 * class's own constants, and four delete properties return AddressBookStatements fields directly.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using AddressBookSql;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.AddressBookIndividual.Query
{
    /// <summary>
    /// Has no fields, so each property returns a fixed literal or delegates on every read.
    /// </summary>
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Ends with VALUES and a trailing space for rows to follow. BuildAddContactsParams starts
        /// from AddressBookStatements.AddContacts, not from this property, so editing this text
        /// does not change the generated multi-row insert.
        /// </summary>
        public override string AddContacts
        {
            get
            {
                return @"INSERT INTO [AddressBookIndividualContacts]
                                                    ([device_id],
                                                     [property_id],
                                                     [contact_id],					
                                                     [display_name],					
                                                     [send_keisyou],					
                                                     [display_name_kana],				
                                                     [mail_address],					
                                                     [company],				
                                                     [department],				
                                                     [recipient],				
                                                     [smb_host_name],					
                                                     [smb_path],						
                                                     [smb_login],				
                                                     [smb_password],				
                                                     [smb_port],						
                                                     [ftp_path],					
                                                     [ftp_host_name],					
                                                     [ftp_login],				
                                                     [ftp_password],				
                                                     [ftp_port],						
                                                     [fax_number],					
                                                     [fax_subaddress],				
                                                     [fax_password],					
                                                     [fax_speed],				
                                                     [fax_ecm],						
                                                     [fax_encrypt_key_number],		
                                                     [fax_encryption],				
                                                     [fax_encryption_box],		
                                                     [fax_encrypt_box_id],			
                                                     [ifax_address],				
                                                     [ifax_mode],					
                                                     [ifax_resolution],			
                                                     [ifax_file_type],			
                                                     [ifax_send_mode],		
                                                     [ifax_paper_size],		
                                                     [ifax_data_size])
                                              VALUES ";
            }
        }

        /// <summary>
        /// Ten-column prefix ending with VALUES. The group builder likewise reads its own constant
        /// rather than this property.
        /// </summary>
        public override string AddGroups
        {
            get
            {
                return @"INSERT INTO [AddressBookIndividualGroups]
                                                        ([device_id],
                                                         [property_id],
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

        /// <summary>
        /// Clears every contact of the device, across all properties.
        /// </summary>
        public override string DeleteContacts
        {
            get
            {
                return @"DELETE  FROM [AddressBookIndividualContacts]
                                                 WHERE   [device_id] = @deviceId";
            }
        }

        /// <summary>
        /// Returns the public static field from AddressBookStatements. Its current value is read
        /// each time.
        /// </summary>
        public override string DeleteGroups
        {
            get
            {
                return AddressBookStatements.DeleteGroups;
            }
        }

        /// <summary>
        /// Removes all key rows of one device.
        /// </summary>
        public override string DeleteKeys
        {
            get
            {
                return @"DELETE FROM [AddressBookIndividualKeys]            
                                                            WHERE [device_id] = @deviceId";
            }
        }

        /// <summary>
        /// Returns the shared AddressBookStatements field, the same way DeleteGroups and
        /// DeleteAccountsProperties do.
        /// </summary>
        public override string DeleteProperties
        {
            get
            {
                return AddressBookStatements.DeleteProperties;
            }
        }

        public override string DeleteAccountsProperties
        {
            get
            {
                return AddressBookStatements.DeleteAccountsProperties;
            }
        }

        /// <summary>
        /// Double-quoted identifiers in a bracketed dialect. SQL Server treats these quotes as
        /// names only while QUOTED_IDENTIFIER is on.
        /// </summary>
        public override string SelectFaxEncryptionKeys { get { return @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId"; } }

        /// <summary>
        /// A prefix ending after (device_id, number) and a space. Rows or a SELECT must follow it.
        /// </summary>
        public override string InsertFaxEncryptionKeys { get { return @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") "; } }

        /// <summary>
        /// The same field the Firebird provider returns, so this delete is shared across both
        /// dialects.
        /// </summary>
        public override string DeleteFaxEncryptionKeys { get { return AddressBookStatements.DeleteFaxEncryptionKeys; } }

        /// <summary>
        /// Has no WHERE clause, so it reads eight columns of every device's contacts. device_id
        /// tells the rows apart.
        /// </summary>
        public override string GetAllContacts
        {
            get
            {
                return @"SELECT [device_id],  
                                                      [contact_id] ,
                                                      [display_name] ,
                                                      [mail_address] ,
                                                      [smb_host_name] ,
                                                      [ftp_host_name] ,
                                                      [fax_number] ,
                                                      [ifax_address]
                                              FROM    [AddressBookIndividualContacts]";
            }
        }

        /// <summary>
        /// Unfiltered: every column of every group for all devices.
        /// </summary>
        public override string GetAllGroups
        {
            get
            {
                return @"SELECT  *
                                                     FROM    [AddressBookIndividualGroups]";
            }
        }

        public override string GetContact
        {
            get
            {
                return @"SELECT  *
                                                      FROM    [AddressBookIndividualContacts]
                                                      WHERE   [device_id] = @deviceId
                                                              AND [contact_id] = @contactId";
            }
        }

        /// <summary>
        /// Ordered by property_id and then contact_id, so rows come grouped by property.
        /// </summary>
        public override string GetContacts
        {
            get
            {
                return @"SELECT  *
                                              FROM    [AddressBookIndividualContacts]
                                              WHERE   [device_id] = @deviceId
                                              ORDER BY [property_id], [contact_id] ASC";
            }
        }

        /// <summary>
        /// Returns all of one device's properties, ascending by property_id.
        /// </summary>
        public override string GetProperties
        {
            get
            {
                return @"SELECT  *
                                              FROM    [AddressBookIndividualProperty]
                                              WHERE   [device_id] = @deviceId
                                              ORDER BY [property_id] ASC";
            }
        }

        public override string GetGroup
        {
            get
            {
                return @"SELECT  *
                                                    FROM    [AddressBookIndividualGroups]
                                                    WHERE   [device_id] = @deviceId
                                                            AND [group_id] = @groupId";
            }
        }

        /// <summary>
        /// Groups are ordered the same way contacts are: by property_id, then group_id.
        /// </summary>
        public override string GetGroups
        {
            get
            {
                return @"SELECT  *
                                                     FROM    [AddressBookIndividualGroups]
                                                     WHERE   [device_id] = @deviceId
                                                     ORDER BY [property_id], [group_id] ASC";
            }
        }

        /// <summary>
        /// A prefix ending after the six key columns and a space. It has no VALUES keyword.
        /// </summary>
        public override string InsertKeys
        {
            get
            {
                return @"INSERT INTO [AddressBookIndividualKeys]
                                                            ([device_id]
                                                            ,[property_id]
                                                            ,[key_id]
                                                            ,[display_name]
                                                            ,[indv_address_id]
                                                            ,[address_type]) ";
            }
        }
        /// <summary>
        /// Sorting by property_id and then key_id keeps each property's keys together and in key
        /// order.
        /// </summary>
        public override string SelectKeys
        {
            get { return @"SELECT * FROM [AddressBookIndividualKeys] 
                                                            WHERE [device_id] = @deviceId
                                                             ORDER BY [property_id], [key_id] ASC"; }
        }

        /// <summary>
        /// Returns only the account ids linked to one property of one device.
        /// </summary>
        public override string GetAccountProperties
        {
            get { return @"SELECT [account_id] FROM [AddressBookIndividualAccounts] WHERE [device_id] = @deviceId AND [property_id] = @propertyId"; }
        }

        /// <summary>
        /// Filters by device and property. GetAllLocalUsers below keeps only the device filter.
        /// </summary>
        public override string GetLocalUsers
        {
            get { return @"SELECT [login_name], [login_user_name], [user_id], [login_user_name_kana], [is_user_selected] FROM [AddressBookIndividualUsers] WHERE [device_id] = @deviceId AND [property_id] = @propertyId"; }
        }

        public override string GetAllLocalUsers
        {
            get { return @"SELECT [login_name], [login_user_name], [user_id], [login_user_name_kana], [is_user_selected] FROM [AddressBookIndividualUsers] WHERE [device_id] = @deviceId"; }
        }

        /// <summary>
        /// Removes every local user of the device, regardless of property.
        /// </summary>
        public override string DeleteLocalUsers
        {
            get { return @"DELETE FROM [AddressBookIndividualUsers] WHERE [device_id] = @deviceId"; }
        }

        /// <summary>
        /// Bracketed table name with double-quoted columns, ending with VALUES. The local-user
        /// builder reads AddressBookStatements.InsertLocalUsers, not this property.
        /// </summary>
        public override string InsertLocalUsers { get { return @"INSERT INTO [AddressBookIndividualUsers] (""device_id"",
                                                                                ""login_name"",
                                                                                ""login_user_name"",
                                                                                ""property_id"",
                                                                                ""user_id"",
                                                                                ""login_user_name_kana"",
                                                                                ""is_user_selected"") 
                                                                        VALUES "; } }

        public override string GetAddContactsQueryWithParams(int contactsCount)
        {
            return AddressBookStatements.BuildAddContactsParams(contactsCount);
        }

        /// <summary>
        /// Returns the groups INSERT with groupsCount tuples. A count of 0 yields text that ends in
        /// VALUES with no rows.
        /// </summary>
        public override string GetAddGroupsQueryWithParams(int groupsCount)
        {
            return AddressBookStatements.BuildAddGroupsParams(groupsCount);
        }

        public override string GetAddPropertiesQueryWithParams(int propertiesCount)
        {
            return AddressBookStatements.BuildAddPropertiesParams(propertiesCount);
        }

        /// <summary>
        /// The number of rows is the total count of accounts across all properties, not
        /// properties.Count.
        /// </summary>
        public override string GetAddAccountsPropertiesQueryWithParams(List<IndvAddressValue> properties)
        {
            return AddressBookStatements.BuildAddAccountsPropertiesParams(properties);
        }

        /// <summary>
        /// Returns the local-users INSERT with usersCount tuples in the seven-column order.
        /// </summary>
        public override string GetAddLocalUsersQueryWithParams(int usersCount)
        {
            return AddressBookStatements.BuildAddLocalUsersParams(usersCount);
        }

        /// <summary>
        /// SQL Server's unbounded text type. The Firebird provider returns BLOB SUB_TYPE TEXT here.
        /// </summary>
        public override string GetVarcharMax
        {
            get { return "VARCHAR(MAX)"; }
        }

        /// <summary>
        /// Needs all three keys, so only one contact's three password columns are read.
        /// </summary>
        public override string GetContactPasswords
        {
            get
            {
                return @"Select [smb_password], 
                                                            [ftp_password], 
                                                            [fax_password]
                                                            FROM [AddressBookIndividualContacts]
                                                            Where [device_id] = @deviceId 
                                                            AND [contact_id] = @contactId
                                                            AND [property_id] = @propertyId";
            }
        }
    }
}
