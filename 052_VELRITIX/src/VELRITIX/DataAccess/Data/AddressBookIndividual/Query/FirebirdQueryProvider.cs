/*
 * Supplies the Firebird form of the address-book statements by overriding each QueryProvider
 * member with text that wraps table and column names in double quotes. Firebird folds unquoted
 * names to upper case, so the quotes keep the mixed-case names exact. Selects and deletes are
 * complete statements filtered on @deviceId and related parameters. The key and fax-key inserts
 * end after their column lists. The contact, group and local-user inserts open an execute block
 * with an @params placeholder and stop after the INSERT column list. The multi-row builders and
 * three deletes come from AddressBookSqlBuilder, and the fax-key delete comes from
 * AddressBookStatements.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using AddressBookSql;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.AddressBookIndividual.Query
{
    /// <summary>
    /// Has no fields: every member returns either a fixed string or the result of a static call, so
    /// repeated reads give the same text.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string AddContacts
        {
            get
            {
                return @"execute block (@params)
                                              as
                                              begin
                                              INSERT INTO ""AddressBookIndividualContacts""
                                                    (""device_id"",		
                                                     ""property_id"",				
                                                     ""contact_id"",				
                                                     ""display_name"",					
                                                     ""send_keisyou"",					
                                                     ""display_name_kana"",				
                                                     ""mail_address"",					
                                                     ""company"",				
                                                     ""department"",				
                                                     ""recipient"",				
                                                     ""smb_host_name"",					
                                                     ""smb_path"",						
                                                     ""smb_login"",				
                                                     ""smb_password"",				
                                                     ""smb_port"",						
                                                     ""ftp_path"",					
                                                     ""ftp_host_name"",					
                                                     ""ftp_login"",				
                                                     ""ftp_password"",				
                                                     ""ftp_port"",						
                                                     ""fax_number"",				
                                                     ""fax_subaddress"",				
                                                     ""fax_password"",				
                                                     ""fax_speed"",				
                                                     ""fax_ecm"",						
                                                     ""fax_encrypt_key_number"",		
                                                     ""fax_encryption"",				
                                                     ""fax_encryption_box"",		
                                                     ""fax_encrypt_box_id"",			
                                                     ""ifax_address"",				
                                                     ""ifax_mode"",				
                                                     ""ifax_resolution"",			
                                                     ""ifax_file_type"",			
                                                     ""ifax_send_mode"",
                                                     ""ifax_paper_size"",		
                                                     ""ifax_data_size"") ";
            }
        }

        /// <summary>
        /// Same execute-block opening as AddContacts, followed by the ten group columns. It
        /// likewise stops before any values and before end.
        /// </summary>
        public override string AddGroups
        {
            get
            {
                return @"execute block (@params)
                                              as
                                              begin
                                            INSERT INTO ""AddressBookIndividualGroups""
                                                        (""device_id"",	
                                                        ""property_id"",					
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

        /// <summary>
        /// Clears all contacts of one device, across every property.
        /// </summary>
        public override string DeleteContacts
        {
            get
            {
                return @"DELETE FROM ""AddressBookIndividualContacts"" WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Returns AddressBookSqlBuilder.DeleteGroups rather than a literal, so editing that field
        /// changes this Firebird statement.
        /// </summary>
        public override string DeleteGroups
        {
            get
            {
                return AddressBookSqlBuilder.DeleteGroups;
            }
        }

        /// <summary>
        /// Removes every key row of the device, for all properties.
        /// </summary>
        public override string DeleteKeys
        {
            get
            {
                return @"DELETE FROM ""AddressBookIndividualKeys"" WHERE ""device_id"" = @deviceId";
            }
        }

        /// <summary>
        /// Taken from AddressBookSqlBuilder, as are DeleteGroups and DeleteAccountsProperties.
        /// </summary>
        public override string DeleteProperties
        {
            get
            {
                return AddressBookSqlBuilder.DeleteProperties;
            }
        }

        public override string DeleteAccountsProperties
        {
            get
            {
                return AddressBookSqlBuilder.DeleteAccountsProperties;
            }
        }

        /// <summary>
        /// Character for character the same as the MsSql provider's text, because this table is
        /// double-quoted in both dialects.
        /// </summary>
        public override string SelectFaxEncryptionKeys { get { return @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId"; } }

        /// <summary>
        /// A prefix ending after (device_id, number) and a space. A row source must be appended
        /// after it.
        /// </summary>
        public override string InsertFaxEncryptionKeys { get { return @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") "; } }

        /// <summary>
        /// Returns the same static field as the MsSql provider, so both dialects run identical
        /// delete text.
        /// </summary>
        public override string DeleteFaxEncryptionKeys { get { return AddressBookStatements.DeleteFaxEncryptionKeys; } }

        /// <summary>
        /// Has no WHERE, so it returns eight columns for the contacts of every device. device_id
        /// distinguishes their origin.
        /// </summary>
        public override string GetAllContacts
        {
            get
            {
                return @"SELECT ""device_id"",
                                                       ""contact_id"" ,
                                                       ""display_name"" ,
                                                       ""mail_address"" ,
                                                       ""smb_host_name"" ,
                                                       ""ftp_host_name"" ,
                                                       ""fax_number"" ,
                                                       ""ifax_address""
                                                FROM ""AddressBookIndividualContacts"" ";
            }
        }

        /// <summary>
        /// Unfiltered: all group columns for every device.
        /// </summary>
        public override string GetAllGroups
        {
            get
            {
                return @"SELECT * FROM ""AddressBookIndividualGroups"" ";
            }
        }

        public override string GetContact
        {
            get
            {
                return @"SELECT * FROM ""AddressBookIndividualContacts""
                                                    WHERE ""device_id"" = @deviceId
                                                    AND ""contact_id"" = @contactId";
            }
        }

        /// <summary>
        /// Ordered by property_id and then contact_id, so one device's contacts arrive grouped by
        /// property.
        /// </summary>
        public override string GetContacts
        {
            get
            {
                return @"SELECT * FROM ""AddressBookIndividualContacts"" WHERE ""device_id"" = @deviceId ORDER BY ""property_id"", ""contact_id"" ASC";
            }
        }

        /// <summary>
        /// Returns all of a device's properties in ascending property_id order.
        /// </summary>
        public override string GetProperties
        {
            get
            {
                return @"SELECT * FROM ""AddressBookIndividualProperty"" WHERE ""device_id"" = @deviceId ORDER BY ""property_id"" ASC";
            }
        }

        public override string GetGroup
        {
            get
            {
                return @"SELECT * FROM ""AddressBookIndividualGroups""
                                                  WHERE ""device_id"" = @deviceId
                                                  AND ""group_id"" = @groupId";
            }
        }

        /// <summary>
        /// Ordered by property_id and then group_id, the same grouping the contacts query uses.
        /// </summary>
        public override string GetGroups
        {
            get
            {
                return @"SELECT * FROM ""AddressBookIndividualGroups"" WHERE ""device_id"" = @deviceId ORDER BY ""property_id"", ""group_id"" ASC";
            }
        }

        /// <summary>
        /// A prefix ending after the six key columns. Unlike the contact insert it is not wrapped
        /// in an execute block.
        /// </summary>
        public override string InsertKeys
        {
            get
            {
                return @"INSERT INTO ""AddressBookIndividualKeys""
                                                            (""device_id""
                                                            ,""property_id""
                                                            ,""key_id""
                                                            ,""display_name""
                                                            ,""indv_address_id""
                                                            ,""address_type"") ";
            }
        }
        /// <summary>
        /// Firebird has no VARCHAR(MAX). BLOB SUB_TYPE TEXT is its unbounded text type, matching
        /// the MsSql provider's VARCHAR(MAX).
        /// </summary>
        public override string GetVarcharMax => "BLOB SUB_TYPE TEXT";
        /// <summary>
        /// Sorting by property_id and then key_id keeps each property's keys adjacent and in key
        /// order.
        /// </summary>
        public override string SelectKeys
        {
            get { return @"SELECT * FROM ""AddressBookIndividualKeys"" WHERE ""device_id"" = @deviceId ORDER BY ""property_id"", ""key_id"" ASC"; }
        }

        /// <summary>
        /// Needs device, contact and property, and reads only the three password columns of that
        /// one contact.
        /// </summary>
        public override string GetContactPasswords
        {
            get
            {
                return @"Select ""smb_password"", 
                                                            ""ftp_password"", 
                                                            ""fax_password""
                                                            FROM ""AddressBookIndividualContacts""
                                                            WHERE ""device_id"" = @deviceId 
                                                            AND ""contact_id"" = @contactId
                                                            AND ""property_id"" = @propertyId";
            }
        }

        /// <summary>
        /// Returns only the account ids linked to one property of one device.
        /// </summary>
        public override string GetAccountProperties
        {
            get { return @"SELECT ""account_id"" FROM ""AddressBookIndividualAccounts"" WHERE ""device_id"" = @deviceId AND ""property_id"" = @propertyId"; }
        }

        public override string GetLocalUsers
        {
            get { return @"SELECT ""login_name"", ""login_user_name"", ""user_id"", ""login_user_name_kana"", ""is_user_selected"" FROM ""AddressBookIndividualUsers"" WHERE ""device_id"" = @deviceId AND ""property_id"" = @propertyId"; }
        }

        public override string GetAllLocalUsers
        {
            get { return @"SELECT ""login_name"", ""login_user_name"", ""user_id"", ""login_user_name_kana"", ""is_user_selected"" FROM ""AddressBookIndividualUsers"" WHERE ""device_id"" = @deviceId"; }
        }

        /// <summary>
        /// Removes every local user of the device, whatever its property.
        /// </summary>
        public override string DeleteLocalUsers
        {
            get { return @"DELETE FROM ""AddressBookIndividualUsers"" WHERE ""device_id"" = @deviceId";}
        }

        /// <summary>
        /// Execute-block opening followed by the seven user columns with property_id fourth. There
        /// are no values and no end yet.
        /// </summary>
        public override string InsertLocalUsers { get { return @"execute block (@params)
                                              as
                                              begin
                                              INSERT INTO ""AddressBookIndividualUsers"" (""device_id"",
                                                                                ""login_name"",
                                                                                ""login_user_name"",
                                                                                ""property_id"",
                                                                                ""user_id"",
                                                                                ""login_user_name_kana"",
                                                                                ""is_user_selected"") ";}
        }

        /// <summary>
        /// Delegates to AddressBookSqlBuilder with the row count. The MsSql provider uses
        /// AddressBookStatements for this method, so each dialect builds its multi-row text through
        /// a separate builder.
        /// </summary>
        public override string GetAddContactsQueryWithParams(int contactsCount)
        {
            return AddressBookSqlBuilder.BuildAddContactsQuery(contactsCount);
        }

        /// <summary>
        /// Passes groupsCount unchanged to the Firebird builder.
        /// </summary>
        public override string GetAddGroupsQueryWithParams(int groupsCount)
        {
            return AddressBookSqlBuilder.BuildAddGroupsQuery(groupsCount);
        }

        public override string GetAddPropertiesQueryWithParams(int propertiesCount)
        {
            return AddressBookSqlBuilder.BuildAddPropertiesQuery(propertiesCount);
        }

        /// <summary>
        /// Hands the whole property list to the builder rather than a count, because the number of
        /// rows depends on the accounts inside each property.
        /// </summary>
        public override string GetAddAccountsPropertiesQueryWithParams(List<IndvAddressValue> properties)
        {
            return AddressBookSqlBuilder.BuildAddAccountsPropertiesQuery(properties);
        }

        /// <summary>
        /// Passes usersCount unchanged to the Firebird builder.
        /// </summary>
        public override string GetAddLocalUsersQueryWithParams(int usersCount)
        {
            return AddressBookSqlBuilder.BuildAddLocalUsersQuery(usersCount);
        }
    }
}
