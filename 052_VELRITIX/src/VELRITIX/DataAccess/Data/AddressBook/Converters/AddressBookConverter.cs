/*
 * Turns rows from an IDataReader into address book objects: contacts, groups, one-touch keys, fax
 * encryption key numbers, per-device contact and group summaries, a new id, and contact passwords.
 * Each method calls Read in a loop until the reader runs out of rows and builds one object per
 * row, so the caller supplies an open reader whose query returns every named column. Group rows
 * hold member ids as comma-separated text, which the private IDAsIntArray extension turns into int
 * arrays. Enum columns are read through the GetEnum extension from the DbController extensions.
 */
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static VELRITIX.Utility.DomainModel.AddressBook.PersonalAddressValue;

namespace VELRITIX.DataAccess.Data.AddressBook.Converters
{
    public static class AddressBookConverter
    {
        /// <summary>
        /// Builds one PersonalAddressValue per row, reading each column by name through GetOrdinal,
        /// so column order in the query does not matter but every listed column must be present. An
        /// empty reader gives an empty list.
        /// </summary>
        public static IEnumerable<PersonalAddressValue> GetContacts(IDataReader dataReader)
        {
            var result = new List<PersonalAddressValue>();
            while (dataReader.Read())
            {
                var item = new PersonalAddressValue();
                item.Id 				= dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));
                item.DisplayName 		= dataReader.GetString(dataReader.GetOrdinal("display_name"));
                item.SendKeisyou 		= dataReader.GetInt32(dataReader.GetOrdinal("send_keisyou"));
                item.DisplayNameKana 	= dataReader.GetString(dataReader.GetOrdinal("display_name_kana"));
                item.MailAddress 		= dataReader.GetString(dataReader.GetOrdinal("mail_address"));
                item.SendCorpName 		= dataReader.GetString(dataReader.GetOrdinal("send_corp_name"));
                item.SendPostName 		= dataReader.GetString(dataReader.GetOrdinal("send_post_name"));
                item.SendAddrName 		= dataReader.GetString(dataReader.GetOrdinal("send_addr_name"));
                item.SmbHostName 		= dataReader.GetString(dataReader.GetOrdinal("smb_host_name"));
                item.SmbPort 			= dataReader.GetInt32(dataReader.GetOrdinal("smb_port"));
                item.SmbPath 			= dataReader.GetString(dataReader.GetOrdinal("smb_path"));
                item.SmbLoginName 		= dataReader.GetString(dataReader.GetOrdinal("smb_login_name"));
                item.FtpPath 			= dataReader.GetString(dataReader.GetOrdinal("ftp_path"));
                item.FtpHostName 		= dataReader.GetString(dataReader.GetOrdinal("ftp_host_name"));
                item.FtpLoginName 		= dataReader.GetString(dataReader.GetOrdinal("ftp_login_name"));
                item.FtpPort 			= dataReader.GetInt32(dataReader.GetOrdinal("ftp_port"));
                item.FaxNumber 			= dataReader.GetString(dataReader.GetOrdinal("fax_number"));
                item.FaxSubaddress 		= dataReader.GetString(dataReader.GetOrdinal("fax_subaddress"));
                // Enum-typed fields are read through GetEnum by column name rather than through
                // GetInt32.
                item.FaxCommSpeed 		= dataReader.GetEnum<FaxStartSpeed>("fax_comm_speed");
                item.FaxECM 			= dataReader.GetEnum<FaxOnOff>("fax_ecm");
                item.FaxEncryptKeyNumber = dataReader.GetInt32(dataReader.GetOrdinal("fax_encrypt_key_number"));
                item.FaxEncryption 		= dataReader.GetEnum<FaxOnOff>("fax_encryption");
                item.FaxEncryptBoxEnabled = dataReader.GetEnum<FaxOnOff>("fax_encrypt_box_enabled");
                item.FaxEncryptBoxID 	= dataReader.GetString(dataReader.GetOrdinal("fax_encrypt_box_id"));
                item.InetFAXAddr 		= dataReader.GetString(dataReader.GetOrdinal("inet_fax_address"));
                item.InetFAXMode 		= dataReader.GetEnum<IFaxMode>("inet_fax_mode");
                item.InetFAXResolution 	= dataReader.GetInt32(dataReader.GetOrdinal("inet_fax_resolution"));
                item.InetFAXFileType 	= dataReader.GetEnum<IFaxFileFormat>("inet_fax_file_type");
                item.IFaxSendModeType 	= dataReader.GetEnum<SENDINGMODETYPE>("inet_fax_send_mode_type");
                item.InetFAXDataSize 	= dataReader.GetInt32(dataReader.GetOrdinal("inet_fax_data_size"));
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Builds one GroupAddressValue per row, and splits each per-destination id column into its
        /// own int array.
        /// </summary>
        public static IEnumerable<GroupAddressValue> GetGroups(IDataReader dataReader)
        {
            var result = new List<GroupAddressValue>();
            while (dataReader.Read())
            {
                var item = new GroupAddressValue();
                item.Id 				= dataReader.GetInt32(dataReader.GetOrdinal("group_id"));
                item.DisplayName 		= dataReader.GetString(dataReader.GetOrdinal("display_name"));
                item.DisplayNameKana 	= dataReader.GetString(dataReader.GetOrdinal("display_name_kana"));
                // Each member list is parsed separately, so a group with no FTP members gets an
                // empty array while its other lists are still filled.
                item.IdFTP 				= dataReader.GetString(dataReader.GetOrdinal("id_ftp")).IDAsIntArray();
                item.IdSMB 				= dataReader.GetString(dataReader.GetOrdinal("id_smb")).IDAsIntArray();
                item.IdFAX 				= dataReader.GetString(dataReader.GetOrdinal("id_fax")).IDAsIntArray();
                item.IdMail 			= dataReader.GetString(dataReader.GetOrdinal("id_mail")).IDAsIntArray();
                item.IdIFax 			= dataReader.GetString(dataReader.GetOrdinal("id_ifax")).IDAsIntArray();
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// One-touch keys link to a single address through AddressId, and AddressType tells which
        /// kind of address that id belongs to.
        /// </summary>
        public static IEnumerable<OneTouchKeyValue> GetOneTouchKeyValues(IDataReader dataReader)
        {
            var result = new List<OneTouchKeyValue>();
            while (dataReader.Read())
            {
                var item = new OneTouchKeyValue()
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("key_id")),
                    DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name")),
                    AddressId = dataReader.GetInt32(dataReader.GetOrdinal("address_id")),
                    AddressType = dataReader.GetEnum<OneTouchAddressType>("address_type"),
                };
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Collects the "number" column of every row in reader order, with no de-duplication or
        /// sorting.
        /// </summary>
        public static IEnumerable<int> GetFaxEncryptionKeyValues(IDataReader dataReader)
        {
            var result = new List<int>();
            while (dataReader.Read())
            {
                result.Add(dataReader.GetInt32(dataReader.GetOrdinal("number")));
            }
            return result;
        }

		/// <summary>
		/// Gives a short per-device contact summary that keeps only the display name and the main
		/// destination of each kind, not the full PersonalAddressValue.
		/// </summary>
		public static IEnumerable<DeviceContacts> GetAllContacts(IDataReader dataReader)
		{
			var result = new List<DeviceContacts>();
			while (dataReader.Read())
			{
				var item = new DeviceContacts();
				item.deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
				item.Number = dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));
				item.Name = dataReader.GetString(dataReader.GetOrdinal("display_name"));
				item.Email = dataReader.GetString(dataReader.GetOrdinal("mail_address"));
				item.Smb = dataReader.GetString(dataReader.GetOrdinal("smb_host_name"));
				item.Ftp = dataReader.GetString(dataReader.GetOrdinal("ftp_host_name"));
				item.FaxNumber = dataReader.GetString(dataReader.GetOrdinal("fax_number"));
				item.InternetFaxAddress = dataReader.GetString(dataReader.GetOrdinal("inet_fax_address"));
				result.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Gives a per-device group summary in which the member id lists are parsed only to be
		/// counted.
		/// </summary>
		public static IEnumerable<DeviceGroups> GetAllGroups(IDataReader dataReader)
		{
			var result = new List<DeviceGroups>();
			while (dataReader.Read())
			{
				var item = new DeviceGroups
				{
					DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
					Name = dataReader.GetString(dataReader.GetOrdinal("display_name")),
					Subname = dataReader.GetString(dataReader.GetOrdinal("display_name_kana")),
					Number = dataReader.GetInt32(dataReader.GetOrdinal("group_id")),
					MemberCount = dataReader.GetString(dataReader.GetOrdinal("id_ftp")).IDAsIntArray().Length
					+
					dataReader.GetString(dataReader.GetOrdinal("id_smb")).IDAsIntArray().Length
					+
					dataReader.GetString(dataReader.GetOrdinal("id_fax")).IDAsIntArray().Length
					+
					dataReader.GetString(dataReader.GetOrdinal("id_mail")).IDAsIntArray().Length
					+
					dataReader.GetString(dataReader.GetOrdinal("id_ifax")).IDAsIntArray().Length
				}
				;
				result.Add(item);

			}
			return result;
		}

		/// <summary>
		/// Reads only the first row and returns its "id" column, so the query should return a
		/// single-row result such as a newly generated key.
		/// </summary>
		public static int GetId(IDataReader dataReader)
		{
			dataReader.Read();
			return dataReader.GetInt32(dataReader.GetOrdinal("id"));
		}



		/// <summary>
		/// Splits on commas and drops empty pieces. For example, "3,,5" gives [3, 5], and an empty
		/// string gives an empty array, not a parse error. Any other piece that int.Parse can't
		/// read throws FormatException.
		/// </summary>
		private static int[] IDAsIntArray(this string s)
		{
			return s.Split(',').Where(part => part != string.Empty).Select(int.Parse).ToArray();
		}


        /// <summary>
        /// Keys the password set of each contact by contact_id, separately from GetContacts, which
        /// reads no password columns.
        /// </summary>
        public static Dictionary<int, ContactPasswords> GetContactPasswords(IDataReader dataReader)
        {
            var contactPasswords = new Dictionary<int, ContactPasswords>();
            while (dataReader.Read())
            {
                var values = new ContactPasswords
                {
                    FaxPassword = dataReader.GetString(dataReader.GetOrdinal("fax_password")),
                    FtpLoginPasswd = dataReader.GetString(dataReader.GetOrdinal("ftp_login_passwd")),
                    SmbLoginPasswd = dataReader.GetString(dataReader.GetOrdinal("smb_login_passwd"))
                };
                var id = dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));

                // Dictionary.Add throws ArgumentException if two rows share a contact_id, so the
                // query must return each contact at most once.
                contactPasswords.Add(id, values);
            }

            return contactPasswords;
        }
    }
}
