/*
 * Maps database result rows back into address-book values, forming the read side of
 * AddressBookParameterBuilder. Each list method loops while Read returns true, looks up columns by
 * name on every row and adds one object per row, so it consumes the reader to its end. Column
 * names match the parameter names the builder writes, and the comma-separated group id text is
 * split by the private ToIntArray extension. No DBNull checks are made, so every column read is
 * expected to hold a value. ContactPropertyToDbNameConverter maps contact property keys to column
 * names.
 */
using OBROVIK.DataAccess.DbController.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.DataAccess.Data.AddressBookIndividual.Converters
{
    public static class AddressBookIndividualConverter
    {
        /// <summary>
        /// An empty result gives an empty list, not null.
        /// </summary>
        public static IEnumerable<IndvAddressValue> GetProperties(IDataReader dataReader)
        {
            var properties = new List<IndvAddressValue>();

            while (dataReader.Read())
            {
                var property = new IndvAddressValue();
                // Each column is located with GetOrdinal on every row, and a column name absent
                // from the result makes the reader throw.
                property.IndvID = dataReader.GetInt32(dataReader.GetOrdinal("property_id"));
                property.DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name"));
                property.DisplayNameKana = dataReader.GetString(dataReader.GetOrdinal("display_name_kana"));
                // The stored int is cast to SharingType without a range check, so an unknown
                // number yields an undefined enum value rather than an error.
                property.Sharing = (Utility.DomainModel.AddressBookIndividual.Enums.SharingType)dataReader.GetInt32(dataReader.GetOrdinal("sharing"));

                properties.Add(property);
            }

            return properties;
        }

        public static IEnumerable<IndvPersonalAddressValue> GetContacts(IDataReader dataReader)
        {
            var contacts = new List<IndvPersonalAddressValue>();

            while (dataReader.Read())
            {
                var contact = new IndvPersonalAddressValue();
                // The int column becomes a string because a contact's IndvID is text;
                // ContactParameterSet parses it back to an int on write.
                contact.IndvID = dataReader.GetInt32(dataReader.GetOrdinal("property_id")).ToString();
                contact.Id = dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));
                contact.DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name"));
                contact.SendKeisyou = dataReader.GetInt32(dataReader.GetOrdinal("send_keisyou"));
                contact.DisplayNameKana = dataReader.GetString(dataReader.GetOrdinal("display_name_kana"));
                contact.MailAddress = dataReader.GetString(dataReader.GetOrdinal("mail_address"));
                contact.SendCorpName = dataReader.GetString(dataReader.GetOrdinal("company"));
                contact.SendPostName = dataReader.GetString(dataReader.GetOrdinal("department"));
                contact.SendAddrName = dataReader.GetString(dataReader.GetOrdinal("recipient"));
                contact.SmbHostName = dataReader.GetString(dataReader.GetOrdinal("smb_host_name"));
                contact.SmbPort = dataReader.GetInt32(dataReader.GetOrdinal("smb_port"));
                contact.SmbPath = dataReader.GetString(dataReader.GetOrdinal("smb_path"));
                contact.SmbLoginName = dataReader.GetString(dataReader.GetOrdinal("smb_login"));
                contact.FtpPath = dataReader.GetString(dataReader.GetOrdinal("ftp_path"));
                contact.FtpHostName = dataReader.GetString(dataReader.GetOrdinal("ftp_host_name"));
                contact.FtpLoginName = dataReader.GetString(dataReader.GetOrdinal("ftp_login"));
                contact.FtpPort = dataReader.GetInt32(dataReader.GetOrdinal("ftp_port"));
                contact.FaxNumber = dataReader.GetString(dataReader.GetOrdinal("fax_number"));
                contact.FaxSubaddress = dataReader.GetString(dataReader.GetOrdinal("fax_subaddress"));
                // Enum columns are read through the GetEnum extension by column name rather than
                // by ordinal.
                contact.FaxCommSpeed = dataReader.GetEnum<IndvPersonalAddressValue.FaxStartSpeed>("fax_speed");
                contact.FaxECM = dataReader.GetEnum<IndvPersonalAddressValue.FaxOnOff>("fax_ecm");
                contact.FaxEncryptKeyNumber = dataReader.GetInt32(dataReader.GetOrdinal("fax_encrypt_key_number"));
                contact.FaxEncryption = dataReader.GetEnum<IndvPersonalAddressValue.FaxOnOff>("fax_encryption");
                contact.FaxEncryptBoxEnabled = dataReader.GetEnum<IndvPersonalAddressValue.FaxOnOff>("fax_encryption_box");
                contact.FaxEncryptBoxID = dataReader.GetString(dataReader.GetOrdinal("fax_encrypt_box_id"));
                contact.InetFAXAddr = dataReader.GetString(dataReader.GetOrdinal("ifax_address"));
                contact.InetFAXMode = dataReader.GetEnum<IndvPersonalAddressValue.IFaxMode>("ifax_mode");
                contact.InetFAXResolution = dataReader.GetInt32(dataReader.GetOrdinal("ifax_resolution"));
                contact.InetFAXFileType = dataReader.GetEnum<IndvPersonalAddressValue.IFaxFileFormat>("ifax_file_type");
                contact.IFaxSendModeType = dataReader.GetEnum<IndvPersonalAddressValue.SENDINGMODETYPE>("ifax_send_mode");
                contact.InetFAXDataSize = dataReader.GetInt32(dataReader.GetOrdinal("ifax_data_size"));

                // Passwords are not read into the contact here; GetContactPasswords fetches them
                // separately.
                contacts.Add(contact);
            }

            return contacts;
        }

        public static IEnumerable<IndvGroupAddressValue> GetGroups(IDataReader dataReader)
        {
            var groups = new List<IndvGroupAddressValue>();

            while (dataReader.Read())
            {
                var group = new IndvGroupAddressValue();
                // Group rows keep the property id as an int, unlike contacts, so no conversion is
                // needed here.
                group.IndvID = dataReader.GetInt32(dataReader.GetOrdinal("property_id"));
                group.Id = dataReader.GetInt32(dataReader.GetOrdinal("group_id"));
                group.DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name"));
                group.DisplayNameKana = dataReader.GetString(dataReader.GetOrdinal("display_name_kana"));
                // Each stored list such as "1,2,3" becomes [1,2,3], and an empty column becomes an
                // empty array.
                group.IdFTP = dataReader.GetString(dataReader.GetOrdinal("id_ftp")).ToIntArray();
                group.IdSMB = dataReader.GetString(dataReader.GetOrdinal("id_smb")).ToIntArray();
                group.IdFAX = dataReader.GetString(dataReader.GetOrdinal("id_fax")).ToIntArray();
                group.IdMail = dataReader.GetString(dataReader.GetOrdinal("id_mail")).ToIntArray();
                group.IdIFax = dataReader.GetString(dataReader.GetOrdinal("id_ifax")).ToIntArray();

                groups.Add(group);
            }

            return groups;
        }

        public static IEnumerable<IndvOneTouchKeyValue> GetOneTouchKeyValues(IDataReader dataReader)
        {
            var keyValues = new List<IndvOneTouchKeyValue>();

            while (dataReader.Read())
            {
                // One-touch key rows carry the same columns the builder writes with suffixes 0, 1
                // and so on, here without a suffix.
                var keyValue = new IndvOneTouchKeyValue
                {
                    IndvID = dataReader.GetInt32(dataReader.GetOrdinal("property_id")),
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("key_id")),
                    DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name")),
                    AddressId = dataReader.GetInt32(dataReader.GetOrdinal("indv_address_id")),
                    AddressType = dataReader.GetEnum<OneTouchAddressType>("address_type")
                };

                keyValues.Add(keyValue);
            }

            return keyValues;
        }

        /// <summary>
        /// Collects the number column of every row in reader order.
        /// </summary>
        public static IEnumerable<int> GetFaxEncryptionKeyValues(IDataReader dataReader)
        {
            var faxKeys = new List<int>();
            while (dataReader.Read())
            {
                faxKeys.Add(dataReader.GetInt32(dataReader.GetOrdinal("number")));
            }

            return faxKeys;
        }

        /// <summary>
        /// Reads only the identifying and address columns, as for a listing; fields that are not
        /// read keep their defaults on the new object.
        /// </summary>
        public static IEnumerable<IndvPersonalAddressValue> GetAllContacts(IDataReader dataReader)
        {
            var contacts = new List<IndvPersonalAddressValue>();

            while (dataReader.Read())
            {
                var contact = new IndvPersonalAddressValue();
                contact.IndvID = dataReader.GetString(dataReader.GetOrdinal("propert_id"));
                contact.Id = dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));
                contact.DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name"));
                contact.MailAddress = dataReader.GetString(dataReader.GetOrdinal("mail_address"));
                contact.SmbHostName = dataReader.GetString(dataReader.GetOrdinal("smb_host_name"));
                contact.FtpHostName = dataReader.GetString(dataReader.GetOrdinal("ftp_host_name"));
                contact.FaxNumber = dataReader.GetString(dataReader.GetOrdinal("fax_number"));
                contact.InetFAXAddr = dataReader.GetString(dataReader.GetOrdinal("ifax_address"));

                contacts.Add(contact);
            }

            return contacts;
        }

        /// <summary>
        /// Fills the same fields as GetGroups, so both methods need the same nine columns.
        /// </summary>
        public static IEnumerable<IndvGroupAddressValue> GetAllGroups(IDataReader dataReader)
        {
            var groups = new List<IndvGroupAddressValue>();

            while (dataReader.Read())
            {
                var group = new IndvGroupAddressValue
                {
                    IndvID = dataReader.GetInt32(dataReader.GetOrdinal("property_id")),
                    DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name")),
                    DisplayNameKana = dataReader.GetString(dataReader.GetOrdinal("display_name_kana")),
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("group_id")),
                    IdFTP = dataReader.GetString(dataReader.GetOrdinal("id_ftp")).ToIntArray(),
                    IdSMB = dataReader.GetString(dataReader.GetOrdinal("id_smb")).ToIntArray(),
                    IdMail = dataReader.GetString(dataReader.GetOrdinal("id_mail")).ToIntArray(),
                    IdFAX = dataReader.GetString(dataReader.GetOrdinal("id_fax")).ToIntArray(),
                    IdIFax = dataReader.GetString(dataReader.GetOrdinal("id_ifax")).ToIntArray()
                };

                groups.Add(group);
            }

            return groups;
        }

        /// <summary>
        /// Reads only the first row and does not check the result of Read, so the reader must hold
        /// at least one row with an id column.
        /// </summary>
        public static int GetId(IDataReader dataReader)
        {
            dataReader.Read();

            return dataReader.GetInt32(dataReader.GetOrdinal("id"));
        }

        /// <summary>
        /// Splits on commas and drops empty pieces before parsing, so "" gives [] and "4,,9" gives
        /// [4,9]; a non-numeric piece makes int.Parse throw FormatException.
        /// </summary>
        private static int[] ToIntArray(this string value)
        {
            return value.Split(',').Where(str => str != string.Empty)
                .Select(int.Parse)
                .ToArray();
        }

        /// <summary>
        /// Overwrites the same object on every row, so with several rows the last row's passwords
        /// win, and with no rows the fields keep their defaults.
        /// </summary>
        public static ContactPasswords GetContactPasswords(IDataReader dataReader)
        {
            ContactPasswords contactPassword = new ContactPasswords();
            while (dataReader.Read())
            {
                contactPassword.FaxPassword = dataReader.GetString(dataReader.GetOrdinal("fax_password"));
                contactPassword.FtpLoginPasswd = dataReader.GetString(dataReader.GetOrdinal("ftp_password"));
                contactPassword.SmbLoginPasswd = dataReader.GetString(dataReader.GetOrdinal("smb_password"));
            }

            return contactPassword;
        }
        public static List<string> GetAccounts(IDataReader dataReader)
        {
            List<string> accounts = new List<string>();
            while (dataReader.Read())
            {
                var account = string.Empty;
                account = dataReader.GetString(dataReader.GetOrdinal("account_id"));
                // Empty account ids are skipped, so the list can be shorter than the row count.
                if (!string.IsNullOrEmpty(account))
                {
                    accounts.Add(account);
                }
            }

            return accounts;
        }
        /// <summary>
        /// Only rows whose login_user_name is non-null are added through AddUser; the other rows
        /// are read and dropped.
        /// </summary>
        public static UsersListValue GetLocalUsers(IDataReader dataReader)
        {
            var usersList = new UsersListValue();
            while (dataReader.Read())
            {
                var users = new UsersValue();
                users.UserName = dataReader.GetString(dataReader.GetOrdinal("login_name"));
                users.UserLogin = dataReader.GetString(dataReader.GetOrdinal("login_user_name"));
                users.UserID = dataReader.GetInt32(dataReader.GetOrdinal("user_id"));
                users.UserNameKana = dataReader.GetString(dataReader.GetOrdinal("login_user_name_kana"));
                users.IsUserSelected= dataReader.GetBoolean(dataReader.GetOrdinal("is_user_selected"));

                if (users.UserLogin != null)
                {
                    usersList.AddUser(users);
                }
            }

            return usersList;
        }
    }
    /// <summary>
    /// Static lookup from a contact property key to its column name; indexing with a key that is
    /// not listed throws KeyNotFoundException.
    /// </summary>
    public class ContactPropertyToDbNameConverter
    {
        public static readonly Dictionary<ContactProperties, string> Map = new Dictionary<ContactProperties, string>()
        {
            { ContactProperties.ID, "contact_id" },
            { ContactProperties.SearchStrings, "display_name" },
            { ContactProperties.Email, "mail_address" },
            { ContactProperties.Ftp, "ftp_host_name" },
            { ContactProperties.SMB, "smb_host_name" },
            { ContactProperties.Fax, "fax_number" },
            { ContactProperties.InternetFax, "inet_fax_address" }
        };
    }
}
