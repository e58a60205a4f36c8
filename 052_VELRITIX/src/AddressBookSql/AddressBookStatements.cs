/*
 * Holds the SQL Server text of the address-book statements and builds multi-row INSERT statements.
 * Each builder starts from a fixed column-list prefix, appends one parenthesised placeholder tuple
 * per item, and then cuts off the final character to remove the trailing comma. Row placeholders
 * are numbered from 1, while a single unsuffixed @device_id is shared by every row. The caller
 * must therefore bind parameters under exactly those generated names. The selects and deletes
 * filter on @deviceId instead. The MsSql provider returns the builders' output and four of the
 * delete fields, and the Firebird provider reads DeleteFaxEncryptionKeys from here.
 */
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AddressBookSql
{
    /// <summary>
    /// Has only static members: const statement text and builders that are internal to the
    /// assembly, followed by four public static delete fields at the end.
    /// </summary>
    internal class AddressBookStatements
    {
        /// <summary>
        /// Sorting by property_id and then key_id keeps all keys of one property together and in
        /// key order within the device.
        /// </summary>
        internal const string SelectKeysOrdered = @"SELECT * FROM [AddressBookIndividualKeys] 
                                                            WHERE [device_id] = @deviceId
                                                             ORDER BY [property_id], [key_id] ASC";
        /// <summary>
        /// This is a prefix only: it ends after the six-column list with a trailing space and has
        /// no VALUES keyword, so a row source has to be appended before it can run.
        /// </summary>
        internal const string InsertKeys = @"INSERT INTO [AddressBookIndividualKeys]
                                                            ([device_id]
                                                            ,[property_id]
                                                            ,[key_id]
                                                            ,[display_name]
                                                            ,[indv_address_id]
                                                            ,[address_type]) ";
        /// <summary>
        /// Filters only on device_id, so it clears that device's keys for every property at once.
        /// </summary>
        internal const string DeleteKeys = @"DELETE FROM [AddressBookIndividualKeys]            
                                                            WHERE [device_id] = @deviceId";
        /// <summary>
        /// Like DeleteKeys, this is scoped by device alone, so every contact of the device is
        /// removed regardless of property.
        /// </summary>
        internal const string DeleteContacts = @"DELETE  FROM [AddressBookIndividualContacts]
                                                 WHERE   [device_id] = @deviceId";
        /// <summary>
        /// Uses double-quoted identifiers instead of the brackets used elsewhere. SQL Server reads
        /// those quotes as names only while QUOTED_IDENTIFIER is on.
        /// </summary>
        internal const string SelectFaxEncryptionKeys = @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// This is a prefix ending after (device_id, number) and a space. Rows or a SELECT have to
        /// follow it.
        /// </summary>
        internal const string InsertFaxEncryptionKeys = @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") ";
        internal const string GetContact = @"SELECT  *
                                                      FROM    [AddressBookIndividualContacts]
                                                      WHERE   [device_id] = @deviceId
                                                              AND [contact_id] = @contactId";
        internal const string GetGroup = @"SELECT  *
                                                    FROM    [AddressBookIndividualGroups]
                                                    WHERE   [device_id] = @deviceId
                                                            AND [group_id] = @groupId";
        /// <summary>
        /// The ordering by property_id and then contact_id returns one device's contacts grouped by
        /// property.
        /// </summary>
        internal const string GetContacts = @"SELECT  *
                                              FROM    [AddressBookIndividualContacts]
                                              WHERE   [device_id] = @deviceId
                                              ORDER BY [property_id], [contact_id] ASC";
        /// <summary>
        /// Returns every property row of the device, in ascending property_id order.
        /// </summary>
        internal const string GetProperties = @"SELECT  *
                                              FROM    [AddressBookIndividualProperty]
                                              WHERE   [device_id] = @deviceId
                                              ORDER BY [property_id] ASC";
        /// <summary>
        /// Has no WHERE clause, so it reads the contacts of every device. device_id is in the eight
        /// selected columns so that rows from different devices can be told apart.
        /// </summary>
        internal const string GetAllContacts = @"SELECT [device_id],  
                                                      [contact_id] ,
                                                      [display_name] ,
                                                      [mail_address] ,
                                                      [smb_host_name] ,
                                                      [ftp_host_name] ,
                                                      [fax_number] ,
                                                      [inet_fax_address]
                                              FROM    [AddressBookIndividualContacts]";
        /// <summary>
        /// Returns one device's groups, grouped by property and ordered by group_id within each
        /// property.
        /// </summary>
        internal const string GetGroups = @"SELECT  *
                                                     FROM    [AddressBookIndividualGroups]
                                                     WHERE   [device_id] = @deviceId
                                                     ORDER BY [property_id], [group_id] ASC";
        /// <summary>
        /// Unfiltered: returns all columns of every group for all devices.
        /// </summary>
        internal const string GetAllGroups = @"SELECT  *
                                                     FROM    [AddressBookIndividualGroups]";
        /// <summary>
        /// Lists thirty-six columns. BuildAddContactsParams emits placeholders in exactly this
        /// order, and SQL matches them by position, so any column added or moved here must be
        /// changed there too.
        /// </summary>
        internal const string AddContacts = @"INSERT INTO [AddressBookIndividualContacts]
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
        /// <summary>
        /// Lists ten columns, which are matched by position against the tuples from
        /// BuildAddGroupsParams.
        /// </summary>
        internal const string AddGroups =@"INSERT INTO [AddressBookIndividualGroups]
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
        /// <summary>
        /// Lists five columns, which are matched by position against the tuples from
        /// BuildAddPropertiesParams.
        /// </summary>
        internal const string AddProperties = @"INSERT INTO [AddressBookIndividualProperty]
                                                        ([device_id],						
                                                         [property_id],
                                                         [sharing],	
                                                         [display_name], 	
                                                         [display_name_kana])
                                              VALUES ";
        /// <summary>
        /// Lists three columns. BuildAddAccountsPropertiesParams produces one row per account, not
        /// one row per property.
        /// </summary>
        internal const string AddAccountsProperties = @"INSERT INTO [AddressBookIndividualAccounts]
                                                            ([device_id],
                                                             [property_id],
                                                             [account_id])
                                                        VALUES ";
        /// <summary>
        /// Reads only account_id values for a single property of a single device.
        /// </summary>
        internal const string GetAccountProperties = @"SELECT [account_id] FROM [AddressBookIndividualAccounts] WHERE [device_id] = @deviceId AND [property_id] = @propertyId";
        /// <summary>
        /// Needs all three keys, so it targets one contact within one property of one device and
        /// reads only the three password columns.
        /// </summary>
        internal const string GetContactPasswords = @"Select [smb_password], 
                                                            [ftp_password], 
                                                            [fax_password]
                                                            FROM [AddressBookIndividualContacts]
                                                            Where [device_id] = @deviceId 
                                                            AND [contact_id] = @contactId
                                                            AND [property_id] = @propertyId";
        /// <summary>
        /// This is SQL Server's type name for unbounded text. The Firebird provider's counterpart
        /// is BLOB SUB_TYPE TEXT.
        /// </summary>
        internal const string GetVarcharMax = "VARCHAR(MAX)";
        /// <summary>
        /// Returns the five user columns for one property. GetAllLocalUsers below drops the
        /// property filter.
        /// </summary>
        internal const string GetLocalUsers = @"SELECT [login_name], [login_user_name], [user_id], [login_user_name_kana], [is_user_selected] FROM [AddressBookIndividualUsers] WHERE [device_id] = @deviceId AND [property_id] = @propertyId";
        internal const string GetAllLocalUsers = @"SELECT [login_name], [login_user_name], [user_id], [login_user_name_kana], [is_user_selected] FROM [AddressBookIndividualUsers] WHERE [device_id] = @deviceId";
        /// <summary>
        /// Clears every local user of the device across all properties.
        /// </summary>
        internal const string DeleteLocalUsers = @"DELETE FROM [AddressBookIndividualUsers] WHERE [device_id] = @deviceId";
        /// <summary>
        /// The table name is bracketed but the column names are double-quoted. property_id is
        /// fourth of the seven columns, and BuildAddLocalUsersParams follows this order.
        /// </summary>
        internal const string InsertLocalUsers = @"INSERT INTO [AddressBookIndividualUsers] (""device_id"",
                                                                                ""login_name"",
                                                                                ""login_user_name"",
                                                                                ""property_id"",
                                                                                ""user_id"",
                                                                                ""login_user_name_kana"",
                                                                                ""is_user_selected"") 
                                                                        VALUES ";

        internal static string BuildAddContactsParams(int contactsCount)
        {
            var query = new StringBuilder(AddContacts);

            // The suffix i runs from 1 to contactsCount inclusive, so row n's parameters all end
            // in n.
            foreach (var i in Enumerable.Range(1, contactsCount))
            {
                // @device_id carries no suffix, so one bound value supplies the device for every
                // row of the statement.
                query.Append("(@device_id,");
                // Each row adds 35 numbered parameters, giving 35n+1 in total. SQL Server's limit
                // of 2100 parameters per command therefore allows at most 59 contacts in one
                // statement: 59 rows need 2066 parameters and 60 rows would need 2101.
                query.Append($"@property_id{i},");
                query.Append($"@contact_id{i},");
                query.Append($"@display_name{i},");
                query.Append($"@send_keisyou{i},");
                query.Append($"@display_name_kana{i},");
                query.Append($"@mail_address{i},");
                query.Append($"@company{i},");
                query.Append($"@department{i},");
                query.Append($"@recipient{i},");
                query.Append($"@smb_host_name{i},");
                query.Append($"@smb_path{i},");
                query.Append($"@smb_login{i},");
                query.Append($"@smb_password{i},");
                query.Append($"@smb_port{i},");
                query.Append($"@ftp_path{i},");
                query.Append($"@ftp_host_name{i},");
                query.Append($"@ftp_login{i},");
                query.Append($"@ftp_password{i},");
                query.Append($"@ftp_port{i},");
                query.Append($"@fax_number{i},");
                query.Append($"@fax_subaddress{i},");
                query.Append($"@fax_password{i},");
                query.Append($"@fax_speed{i},");
                query.Append($"@fax_ecm{i},");
                query.Append($"@fax_encrypt_key_number{i},");
                query.Append($"@fax_encryption{i},");
                query.Append($"@fax_encryption_box{i},");
                query.Append($"@fax_encrypt_box_id{i},");
                query.Append($"@ifax_address{i},");
                query.Append($"@ifax_mode{i},");
                query.Append($"@ifax_resolution{i},");
                query.Append($"@ifax_file_type{i},");
                query.Append($"@ifax_send_mode{i},");
                query.Append($"@ifax_paper_size{i},");
                // The last placeholder closes the tuple and is followed by a comma to separate it
                // from the next tuple.
                query.Append($"@ifax_data_size{i}),");
            }
            // Removes the comma after the final tuple. With a count of 0 no tuple was appended, so
            // this removes the space after VALUES instead and the statement has no rows.
            query.Length -= 1;
        
            return query.ToString();
        }

        internal static string BuildAddGroupsParams(int groupsCount)
        {
            var query = new StringBuilder(AddGroups);

            foreach (var i in Enumerable.Range(1, groupsCount))
            { 
                // The three fragments are joined without spaces between them, which SQL accepts
                // after a comma.
                query.Append($"(@device_id, @property_id{i}, @group_id{i}, @display_name{i},");
                query.Append($"@display_name_kana{i}, @id_ftp{i}, @id_smb{i},");
                query.Append($"@id_fax{i}, @id_mail{i}, @id_ifax{i}),");
            }
            // Removes the last comma. With groupsCount of 0 it removes the space after VALUES
            // instead.
            query.Length -= 1;
            return query.ToString();
        }

        internal static string BuildAddPropertiesParams(int propertiesCount)
        {
            var query = new StringBuilder(AddProperties);

            foreach (var i in Enumerable.Range(1, propertiesCount))
            {
                query.Append($"(@device_id, @property_id{i}, @sharing{i}, ");
                query.Append($"@display_name{i}, @display_name_kana{i}),");
            }

            // Removes the trailing comma. With zero properties it removes the space after VALUES
            // instead.
            query.Length -= 1;
            
            return query.ToString();
        }

        internal static string BuildAddAccountsPropertiesParams(List<IndvAddressValue> properties)
        {
            var query = new StringBuilder(AddAccountsProperties);
            // The counter runs across all properties and never restarts. The caller's parameter
            // numbering must follow the same flattened order.
            var counter = 1;
            foreach (var property in properties)
            {
                foreach (var account in property.IndvAccountList)
                {
                    query.Append($"(@device_id, @property_id{counter}, @account_id{counter}),");
                    counter += 1;
                }
            }
          
            // If no property has any account, nothing was appended and this removes the space
            // after VALUES instead.
            query.Length -= 1;

            return query.ToString();
        }

        /// <summary>
        /// Each user adds six numbered parameters in InsertLocalUsers column order, with
        /// property_id fourth. At 6n+1 parameters, 349 users is the most that fits under SQL
        /// Server's 2100-parameter limit.
        /// </summary>
        internal static string BuildAddLocalUsersParams(int usersCount)
        {
            var query = new StringBuilder(InsertLocalUsers);

            foreach (var i in Enumerable.Range(1, usersCount))
            {
                query.Append($"(@device_id, @login_name{i}, @login_user_name{i}, @property_id{i}, " +
                    $"@user_id{i}, @login_user_name_kana{i}, @is_user_selected{i}),");
            }
            // Removes the last comma. A usersCount of 0 removes the space after VALUES instead.
            query.Length -= 1;
            return query.ToString();
        }

        /// <summary>
        /// These are public static fields, not const values. The MsSql provider returns their
        /// current value each time its property is read.
        /// </summary>
        public static string DeleteGroups = @"DELETE  FROM [AddressBookIndividualGroups]
                                              WHERE   [device_id] = @deviceId";

        public static string DeleteProperties = @"DELETE FROM [AddressBookIndividualProperty]
                                                    WHERE [device_id] = @deviceId";

        public static string DeleteAccountsProperties = @"DELETE FROM [AddressBookIndividualAccounts]
                                                    WHERE [device_id] = @deviceId";

        /// <summary>
        /// Double-quoted like the other FaxEncryptionKeys statements. Both providers return this
        /// field unchanged.
        /// </summary>
        public static string DeleteFaxEncryptionKeys = @"DELETE FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";
    }
}
