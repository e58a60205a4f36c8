/*
 * Builds the database parameter arrays that the address book queries for one device use: one-touch
 * keys, contacts, groups and lists of contact ids. Contact and group batches get one set of names
 * per row, with a numeric suffix starting at 1. Those names must match the ones
 * AddressBookQueries.BuildAddContactsQuery and BuildAddGroupsQuery declare for the same count.
 * Contact id lists go through the inherited list helpers, which return both the parameters and the
 * query text to run. Callers must therefore pair these parameters with the returned or ref-updated
 * query, not the original text.
 */
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.DataAccess.DbController.Models;

namespace DeviceQueries2
{
    /// <summary>
    /// Derives from BaseDbParamsHelper to get CreateListParams and CreateListParamsFirebird. Its
    /// members only build parameters and run no query.
    /// </summary>
    class AddressBookParameters : BaseDbParamsHelper
    {
        static IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Produces deviceId, then four parameters per key, suffixed with the key's position
        /// counted from 0. For two keys this gives deviceId, keyId0, displayName0, addressId0,
        /// addressType0, keyId1 and so on. An empty sequence yields only deviceId.
        /// </summary>
        internal static IDbDataParameter[] CreateKeyParams(IDbController controller, string deviceId, IEnumerable<OneTouchKeyValue> keys)
        {
            var parameters = new List<IDbDataParameter> { controller.CreateParameter("deviceId", deviceId) };
            // The source is materialised once, so the length check and the indexed reads do not
            // enumerate it again.
            var keyArray = keys.ToArray();

            for (int i = 0; i < keyArray.Length; i++)
            {
                parameters.Add(controller.CreateParameter($"keyId{i}", keyArray[i].Id));
                parameters.Add(controller.CreateParameter($"displayName{i}", keyArray[i].DisplayName));
                parameters.Add(controller.CreateParameter($"addressId{i}", keyArray[i].AddressId));
                parameters.Add(controller.CreateParameter($"addressType{i}", keyArray[i].AddressType));
            }

            return parameters.ToArray();
        }

        internal static IDbDataParameter[] CreateDeviceParams(IDbController controller, string deviceId)
        {
            return new IDbDataParameter[] { controller.CreateParameter("deviceId", deviceId) };
        }

        internal static IDbDataParameter[] CreateContactListParams(IDbController controller, string deviceId, List<PersonalAddressValue> contacts)
        {
            var parameters = new List<IDbDataParameter> { controller.CreateParameter("device_id", deviceId) };
            var index = 1;
            foreach (var contact in contacts)
            {
                // The post-increment passes the current number and then advances it, so the
                // suffixes run 1, 2, 3 without gaps and line up with Enumerable.Range(1, count) in
                // the query builder.
                parameters.AddRange(CreateContactValueParams(controller, (index++).ToString(), contact));
            }
            return parameters.ToArray();
        }
        /// <summary>
        /// Same shape as CreateContactListParams: device_id, then eight parameters per group
        /// suffixed 1..n in list order, matching the declarations of BuildAddGroupsQuery(n).
        /// </summary>
        internal static IDbDataParameter[] CreateGroupListParams(IDbController controller, string deviceId, List<GroupAddressValue> groups)
        {
            var parameters = new List<IDbDataParameter> { controller.CreateParameter("device_id", deviceId) };
            var index = 1;
            foreach (var group in groups)
            {
                parameters.AddRange(CreateGroupValueParams(controller, (index++).ToString(), group));
            }
            return parameters.ToArray();
        }
        internal static IDbDataParameterForList CreateContactIdListParams(IDbController controller, string[] contactIds, string query, string deviceId)
        {
            var deviceParams = CreateDeviceParams(controller, deviceId);
            return CreateListParams(controller, contactIds, "@contactIds", query, deviceParams);
        }
        /// <summary>
        /// Converts the integer ids to strings for the list helper. It then replaces the caller's
        /// query through ref with the text the helper returns, so the returned parameters and the
        /// updated query belong together. device_id is appended after the list parameters.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateContactIdsParams(IDbController controller, string deviceId, IEnumerable<int> contactIds, ref string query)
        {
            var listParams = CreateListParams(controller, contactIds.Select(x => x.ToString()).ToArray(), "@contactIds", query, null);

            var parameters = listParams.ParametersArray.ToList();
            parameters.Add(controller.CreateParameter("device_id", deviceId));

            query = listParams.Query;

            return parameters;
        }
        /// <summary>
        /// The Firebird variant passes the SQL type name INTEGER to its helper and otherwise
        /// follows CreateContactIdsParams step for step, including the ref update of query.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateFirebirdContactIdsParams(IDbController controller, string deviceId, IEnumerable<int> contactIds, ref string query)
        {
            var listParams = CreateListParamsFirebird(controller, contactIds.Select(x => x.ToString()).ToArray(), "@contactIds", query, "INTEGER");

            var parameters = listParams.ParametersArray.ToList();
            parameters.Add(controller.CreateParameter("device_id", deviceId));

            query = listParams.Query;

            return parameters;
        }
        /// <summary>
        /// The five id arrays become blob parameters holding comma-separated text; for example,
        /// IdFTP {3, 7} becomes "3,7". The suffix is appended to each name, so suffix "2" yields
        /// group_id2 through id_ifax2.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateGroupValueParams(IDbController controller, string suffix, GroupAddressValue group)
        {
            return new List<IDbDataParameter> {
                controller.CreateParameter("group_id"+suffix, group.Id),
                controller.CreateParameter("display_name"+suffix, group.DisplayName),
                controller.CreateParameter("display_name_kana"+suffix, group.DisplayNameKana),
                controller.CreateBlobParameter("id_ftp"+suffix, JoinIds(group.IdFTP)),
                controller.CreateBlobParameter("id_smb"+suffix, JoinIds(group.IdSMB)),
                controller.CreateBlobParameter("id_fax"+suffix, JoinIds(group.IdFAX)),
                controller.CreateBlobParameter("id_mail"+suffix, JoinIds(group.IdMail)),
                controller.CreateBlobParameter("id_ifax"+suffix, JoinIds(group.IdIFax))
            };
        }
        /// <summary>
        /// Returns a List so that CreateContactListParams can add its entries with AddRange. The
        /// entry order follows the column list in AddressBookQueries.AddContactsBlockQuery.
        /// </summary>
        internal static List<IDbDataParameter> CreateContactValueParams(IDbController controller, string suffix, PersonalAddressValue contact)
        {
            return new List<IDbDataParameter> {
                    controller.CreateParameter("contact_id"+suffix, contact.Id),
                    controller.CreateParameter("display_name"+suffix, contact.DisplayName),
                    controller.CreateParameter("send_keisyou"+suffix, contact.SendKeisyou),
                    controller.CreateParameter("display_name_kana"+suffix, contact.DisplayNameKana),
                    controller.CreateParameter("mail_address"+suffix, contact.MailAddress),
                    controller.CreateParameter("send_corp_name"+suffix, contact.SendCorpName),
                    controller.CreateParameter("send_post_name"+suffix, contact.SendPostName),
                    controller.CreateParameter("send_addr_name"+suffix, contact.SendAddrName),
                    controller.CreateParameter("smb_host_name"+suffix, contact.SmbHostName),
                    controller.CreateParameter("smb_path"+suffix, contact.SmbPath),
                    controller.CreateParameter("smb_login_name"+suffix, contact.SmbLoginName),
                    controller.CreateParameter("smb_login_passwd"+suffix, contact.SmbLoginPasswd),
                    controller.CreateParameter("smb_port"+suffix, contact.SmbPort),
                    controller.CreateParameter("ftp_path"+suffix, contact.FtpPath),
                    controller.CreateParameter("ftp_host_name"+suffix, contact.FtpHostName),
                    controller.CreateParameter("ftp_login_name"+suffix, contact.FtpLoginName),
                    controller.CreateParameter("ftp_login_passwd"+suffix, contact.FtpLoginPasswd),
                    controller.CreateParameter("ftp_port"+suffix, contact.FtpPort),
                    controller.CreateParameter("fax_number"+suffix, contact.FaxNumber),
                    controller.CreateParameter("fax_subaddress"+suffix, contact.FaxSubaddress),
                    controller.CreateParameter("fax_password"+suffix, contact.FaxPassword),
                    controller.CreateParameter("fax_comm_speed"+suffix, contact.FaxCommSpeed),
                    controller.CreateParameter("fax_ecm"+suffix, contact.FaxECM),
                    controller.CreateParameter("fax_encrypt_key_number"+suffix, contact.FaxEncryptKeyNumber),
                    controller.CreateParameter("fax_encryption"+suffix, contact.FaxEncryption),
                    controller.CreateParameter("fax_encrypt_box_enabled"+suffix, contact.FaxEncryptBoxEnabled),
                    controller.CreateParameter("fax_encrypt_box_id"+suffix, contact.FaxEncryptBoxID),
                    controller.CreateParameter("inet_fax_address"+suffix, contact.InetFAXAddr),
                    controller.CreateParameter("inet_fax_mode"+suffix, contact.InetFAXMode),
                    controller.CreateParameter("inet_fax_resolution"+suffix, contact.InetFAXResolution),
                    controller.CreateParameter("inet_fax_file_type"+suffix, contact.InetFAXFileType),
                    controller.CreateParameter("inet_fax_send_mode_type"+suffix, contact.IFaxSendModeType),
                    controller.CreateParameter("inet_fax_data_size"+suffix, contact.InetFAXDataSize),
                };
        }
        /// <summary>
        /// Folds the array left to right and adds a comma only once the accumulator is non-empty:
        /// {3, 7, 12} gives "3", then "3,7", then "3,7,12". An empty array gives string.Empty, and
        /// a null array makes Aggregate throw ArgumentNullException.
        /// </summary>
        private static string JoinIds(int[] value) =>
             value.Aggregate(string.Empty, (accumulate, item) => (accumulate += (string.IsNullOrEmpty(accumulate) ? string.Empty : ",") + item.ToString()));
    }
}
