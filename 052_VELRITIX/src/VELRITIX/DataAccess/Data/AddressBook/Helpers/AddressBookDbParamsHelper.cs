/*
 * Builds ADO.NET parameter arrays for address-book commands, covering one-touch keys, contacts,
 * groups and contact password lookups, each tied to a device id. Per-item parameters get a numeric
 * suffix added to a fixed base name, so a batch of N items yields N copies of each name, and the
 * query text must use the same suffixed names. Contact and group suffixes start at 1, as in the
 * Firebird execute-block builders. The add methods hand per-item work to ContactParameters and
 * GroupParameters, and group id arrays are joined into comma-separated text by ArrayToString
 * before being bound as blob parameters.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.DataAccess.Data.AddressBook.Query;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OneTouchKeyValue = VELRITIX.Utility.DomainModel.AddressBook.OneTouchKeyValue;

namespace VELRITIX.DataAccess.Data.AddressBook.Helpers
{
	/// <summary>
	/// Holds only static helpers; CreateListParams and CreateListParamsFirebird come from
	/// BaseDbParamsHelper.
	/// </summary>
	internal class AddressBookDbParamsHelper : BaseDbParamsHelper
	{
		private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

		/// <summary>
		/// Binds one deviceId parameter plus four parameters per key, each suffixed by the key's
		/// zero-based position. Keys A and B give deviceId, keyId0, displayName0, addressId0,
		/// addressType0, keyId1 and so on, nine parameters in all. An empty sequence yields only
		/// deviceId.
		/// </summary>
		internal static IDbDataParameter[] SaveOneTouchKeysParams(IDbController dbController, string deviceId, IEnumerable<OneTouchKeyValue> oneTouchKeyValues)
		{
			var parameters = new List<IDbDataParameter>
			{
				dbController.CreateParameter("deviceId", deviceId),
			};

			// Materialised once so that Length and the indexed reads below work on one snapshot of
			// the sequence.
			var oneTouchKeysArray = oneTouchKeyValues.ToArray();

			for (var i = 0; i < oneTouchKeysArray.Length; i++)
			{
				parameters.Add(dbController.CreateParameter($"keyId{i}", oneTouchKeysArray[i].Id));
				parameters.Add(dbController.CreateParameter($"displayName{i}", oneTouchKeysArray[i].DisplayName));
				parameters.Add(dbController.CreateParameter($"addressId{i}", oneTouchKeysArray[i].AddressId));
				parameters.Add(dbController.CreateParameter($"addressType{i}", oneTouchKeysArray[i].AddressType));
			}

			return parameters.ToArray();
		}

		/// <summary>
		/// A single parameter named deviceId in camel case, unlike the device_id name used by the
		/// contact and group batches.
		/// </summary>
		internal static IDbDataParameter[] DeviceParam(IDbController dbController, string deviceId)
		{
			return new[]
			{
				dbController.CreateParameter("deviceId", deviceId)
			};
		}

		/// <summary>
		/// Binds device_id followed by the 33 contact parameters for each contact, in list order;
		/// two contacts give 1 + 66 = 67 parameters. The names line up with what
		/// AddContactsQueryWithParams declares when it is given the same count.
		/// </summary>
		internal static IDbDataParameter[] AddContactsParameters(IDbController dbController,string deviceId, List<PersonalAddressValue> contacts)
		{
			var parameters = new List<IDbDataParameter>
			{
				dbController.CreateParameter("device_id", deviceId)
			};

			// Starts at 1, not 0, to match Enumerable.Range(1, count) in the Firebird block
			// builders; the post-increment below gives the first contact the suffix "1".
			var index = 1;
			foreach (var contact in contacts)
			{
				parameters.AddRange(ContactParameters(dbController, (index++).ToString(), contact));
			}

			return parameters.ToArray();
		}

		/// <summary>
		/// Same pattern for groups: device_id plus eight parameters per group, suffixed from 1 to
		/// match GetGroupsQuery, so three groups give 25 parameters.
		/// </summary>
		internal static IDbDataParameter[] AddGroupsParameters(IDbController dbController, string deviceId, List<GroupAddressValue> groups)
		{
			var parameters = new List<IDbDataParameter>
			{
				dbController.CreateParameter("device_id", deviceId)
			};

			var index = 1;
			foreach (var group in groups)
			{
				parameters.AddRange(GroupParameters(dbController, (index++).ToString(), group));
			}

			return parameters.ToArray();
		}

		internal static IDbDataParameterForList CreateContactPasswordsParams(IDbController dbController, string[] contactIds, string query,string deviceId)
		{
			return CreateListParams(dbController, contactIds, "@contactIds", query, DeviceParam(dbController, deviceId));
		}

		/// <summary>
		/// returns parameters containing contactIds and the device id, and rewrites the query for the list of ids
		/// </summary>
		internal static IEnumerable<IDbDataParameter> ContactPasswordsParams(IDbController dbController, string deviceId, IEnumerable<int> contactIds, ref string query)
		{
			// Ids are turned into strings because CreateListParams takes a string array. The
			// result pairs the generated list parameters with the rewritten query text.
			var parameterForList = CreateListParams(dbController, contactIds.Select(id => id.ToString()).ToArray(), "@contactIds", query);
			var parameters = parameterForList.ParametersArray.ToList();

			parameters.Add(dbController.CreateParameter("device_id", deviceId));

			// Written back through ref so the caller runs the text that matches the generated
			// parameter names.
			query = parameterForList.Query;

			return parameters;
		}

		internal static IEnumerable<IDbDataParameter> ContactPasswordsParamsFirebird(IDbController dbController, string deviceId, IEnumerable<int> contactIds, ref string query)
		{
			// Firebird variant with the same flow, except that CreateListParamsFirebird also
			// receives "INTEGER" as the type of the id list.
			var parameterForList = CreateListParamsFirebird(dbController, contactIds.Select(id => id.ToString()).ToArray(), "@contactIds", query, "INTEGER");
			var parameters = parameterForList.ParametersArray.ToList();

			parameters.Add(dbController.CreateParameter("device_id", deviceId));

			query = parameterForList.Query;

			return parameters;
		}

		/// <summary>
		/// Eight parameters for one group. The five id arrays are bound as blob parameters holding
		/// comma-joined text; for example, IdFTP {3, 7} becomes "3,7", which GetGroupsQuery
		/// declares as BLOB(80).
		/// </summary>
		internal static IEnumerable<IDbDataParameter> GroupParameters(IDbController dbController, string index, GroupAddressValue group)
		{
			return new List<IDbDataParameter>
			{
				dbController.CreateParameter("group_id" + index,group.Id),
				dbController.CreateParameter("display_name" + index,group.DisplayName),
				dbController.CreateParameter("display_name_kana" +index,group.DisplayNameKana),
				dbController.CreateBlobParameter("id_ftp" +index,ArrayToString(group.IdFTP)),
				dbController.CreateBlobParameter("id_smb" +index,ArrayToString(group.IdSMB)),
				dbController.CreateBlobParameter("id_fax" +index,ArrayToString(group.IdFAX)),
				dbController.CreateBlobParameter("id_mail" +index,ArrayToString(group.IdMail)),
				dbController.CreateBlobParameter("id_ifax" +index,ArrayToString(group.IdIFax)),
			};
		}

		/// <summary>
		/// Maps one contact to 33 parameters, each named after its column plus the suffix, in the
		/// same order as the AddContacts column list.
		/// </summary>
		internal static List<IDbDataParameter> ContactParameters(IDbController dbController,string index, PersonalAddressValue contact)
		{
			return new List<IDbDataParameter>{
					dbController.CreateParameter("contact_id"+index, contact.Id),
					dbController.CreateParameter("display_name" + index, contact.DisplayName),
					dbController.CreateParameter("send_keisyou" +index, contact.SendKeisyou),
					dbController.CreateParameter("display_name_kana" +index, contact.DisplayNameKana),
					dbController.CreateParameter("mail_address" +index, contact.MailAddress),
					dbController.CreateParameter("send_corp_name" +index, contact.SendCorpName),
					dbController.CreateParameter("send_post_name" +index, contact.SendPostName),
					dbController.CreateParameter("send_addr_name" +index, contact.SendAddrName),
					dbController.CreateParameter("smb_host_name" +index, contact.SmbHostName),
					dbController.CreateParameter("smb_path" +index, contact.SmbPath),
					dbController.CreateParameter("smb_login_name" +index, contact.SmbLoginName),
					dbController.CreateParameter("smb_login_passwd" +index, contact.SmbLoginPasswd),
					dbController.CreateParameter("smb_port" +index, contact.SmbPort),
					dbController.CreateParameter("ftp_path" +index, contact.FtpPath),
					dbController.CreateParameter("ftp_host_name" +index, contact.FtpHostName),
					dbController.CreateParameter("ftp_login_name" +index, contact.FtpLoginName),
					dbController.CreateParameter("ftp_login_passwd" +index, contact.FtpLoginPasswd),
					dbController.CreateParameter("ftp_port" +index, contact.FtpPort),
					dbController.CreateParameter("fax_number" +index, contact.FaxNumber),
					dbController.CreateParameter("fax_subaddress" +index, contact.FaxSubaddress),
					dbController.CreateParameter("fax_password" +index, contact.FaxPassword),
					dbController.CreateParameter("fax_comm_speed" +index, contact.FaxCommSpeed),
					dbController.CreateParameter("fax_ecm"+index, contact.FaxECM),
					dbController.CreateParameter("fax_encrypt_key_number" +index, contact.FaxEncryptKeyNumber),
					dbController.CreateParameter("fax_encryption" +index, contact.FaxEncryption),
					dbController.CreateParameter("fax_encrypt_box_enabled" +index, contact.FaxEncryptBoxEnabled),
					dbController.CreateParameter("fax_encrypt_box_id" +index, contact.FaxEncryptBoxID),
					dbController.CreateParameter("inet_fax_address" +index, contact.InetFAXAddr),
					dbController.CreateParameter("inet_fax_mode" +index, contact.InetFAXMode),
					dbController.CreateParameter("inet_fax_resolution" +index, contact.InetFAXResolution),
					dbController.CreateParameter("inet_fax_file_type" +index, contact.InetFAXFileType),
					dbController.CreateParameter("inet_fax_send_mode_type" +index, contact.IFaxSendModeType),
					dbController.CreateParameter("inet_fax_data_size" +index, contact.InetFAXDataSize)
			};
		}

		/// <summary>
		/// Joins integers with commas and no spaces: {3, 7, 12} gives "3,7,12" and an empty array
		/// gives an empty string. A null array throws NullReferenceException at array.Length.
		/// </summary>
		private static string ArrayToString(int[] array)
		{
			var result = string.Empty;

			for (var i = 0; i < array.Length; i++)
			{
				// The separator is written before every element except the first, so the result
				// has no trailing comma.
				if (i > 0)
					result += ",";
				result += array[i].ToString();
			}

			return result;
		}

	}
}
