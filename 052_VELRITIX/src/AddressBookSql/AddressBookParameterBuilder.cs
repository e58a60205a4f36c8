/*
 * Turns address-book values into arrays of database parameters for one device. Each list builder
 * starts with the device id parameter, then adds one numbered group of parameters per item, so a
 * statement can refer to each row by its suffix. The per-item sets for contacts, groups and
 * addresses are internal and reused by the list builders. Integer id lists on groups are flattened
 * into comma-separated text by JoinIds, and ToIntArray in the converter splits that text back when
 * rows are read.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Common;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using System.Diagnostics.CodeAnalysis;

namespace AddressBookSql
{
    internal class AddressBookParameterBuilder : BaseDbParamsHelper
    {
        /// <summary>
        /// Suffixes start at 0 here, while the address builders start at 1. Example: two keys give
        /// deviceId, then property_id0 to address_type0, then property_id1 to address_type1, which
        /// is 11 parameters in all.
        /// </summary>
        internal static IDbDataParameter[] CreateOneTouchKeyParameters(IDbController f, string g, IEnumerable<IndvOneTouchKeyValue> h)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("deviceId", g)
            };

            // The items are materialised once so the loop can index them and use the index as the
            // suffix.
            var keyValues = h.ToArray();

            for (int i = 0; i < keyValues.Length; i++)
            {
                parameters.Add(f.CreateParameter($"property_id{i}", keyValues[i].IndvID));
                parameters.Add(f.CreateParameter($"key_id{i}", keyValues[i].Id));
                parameters.Add(f.CreateParameter($"display_name{i}", keyValues[i].DisplayName));
                parameters.Add(f.CreateParameter($"indv_address_id{i}", keyValues[i].AddressId));
                parameters.Add(f.CreateParameter($"address_type{i}", keyValues[i].AddressType));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// The device id is named deviceId here and in the property builders but device_id in the
        /// list builders, so the name must match the statement it is used with.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIdParameters(IDbController f, string g)
        {
            return new IDbDataParameter[]
            {
                f.CreateParameter("deviceId", g)
            };
        }

        internal static IDbDataParameter[] CreateAddressParameters(IDbController f, string g, List<IndvPersonalAddressValue> h)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("device_id", g)
            };

            // The suffix counter starts at 1, and each contact gets its full set from
            // ContactParameterSet under its own number; for example, the third contact's mail is
            // mail_address3.
            int n = 1;

            foreach (var x in h)
            {
                parameters.AddRange(ContactParameterSet(f, n++.ToString(), x));
            }

            return parameters.ToArray();
        }

        internal static IDbDataParameter[] CreateAddressParameters(IDbController f, string g, List<IndvGroupAddressValue> h)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("device_id", g)
            };

            // Uses the same numbering as the contact overload, with GroupParameterSet supplying
            // nine parameters per group.
            int n = 1;

            foreach (var x in h)
            {
                parameters.AddRange(GroupParameterSet(f, n++.ToString(), x));
            }

            return parameters.ToArray();
        }

        internal static IDbDataParameter[] CreateAddressParameters(IDbController f, string g, List<IndvAddressValue> h)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("device_id", g)
            };

            // Each address adds four parameters, so n addresses give 1 + 4n parameters.
            int n = 1;

            foreach (var x in h)
            {
                parameters.AddRange(AddressParameterSet(f, n++.ToString(), x));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Numbers by account rather than by property, so a property's id repeats once for each of
        /// its accounts. Example: property 7 with accounts A and B, and property 9 with C, give
        /// property_id1=7/account_id1=A, property_id2=7/account_id2=B and
        /// property_id3=9/account_id3=C. Properties with no accounts add nothing, and
        /// IndvAccountList must not be null.
        /// </summary>
        [SuppressMessage("Globalization", "CA1303:Literals must not be passed as localized parameters", Justification = "This is database Table name")]
        internal static IDbDataParameter[] CreateAccountParameters(IDbController f, string g, List<IndvAddressValue> h)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("device_id", g)
            };

            int n = 1;

            foreach (var x in h)
            {
                if (x.IndvAccountList.Count > 0)
                {
                    foreach (var y in x.IndvAccountList)
                    {
                        parameters.Add(f.CreateParameter($"property_id{n}", x.IndvID));
                        parameters.Add(f.CreateParameter($"account_id{n}", y.AccountId));
                        // The counter advances inside the inner loop, so every account pair gets a
                        // distinct suffix across all properties.
                        n++;
                    }
                }
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Builds the parameters for a statement about one contact of one property on a device.
        /// </summary>
        internal static IDbDataParameter[] CreatePropertyAndContactParameters(IDbController f, string g, int h, int i)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("deviceId", g),
                f.CreateParameter("propertyId", h),
                f.CreateParameter("contactId", i)
            };

            return parameters.ToArray();
        }

        /// <summary>
        /// The five id lists are written as blob parameters holding comma-joined text; for example,
        /// an IdFAX of [2,4] becomes "2,4". GetGroups reads them back with ToIntArray.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> GroupParameterSet(IDbController f, string g, IndvGroupAddressValue h)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("property_id" + g, h.IndvID),
                f.CreateParameter("group_id" + g, h.Id),
                f.CreateParameter("display_name" + g, h.DisplayName),
                f.CreateParameter("display_name_kana" + g, h.DisplayNameKana),
                f.CreateBlobParameter("id_ftp" + g, JoinIds(h.IdFTP)),
                f.CreateBlobParameter("id_smb" + g, JoinIds(h.IdSMB)),
                f.CreateBlobParameter("id_fax" + g, JoinIds(h.IdFAX)),
                f.CreateBlobParameter("id_mail" + g, JoinIds(h.IdMail)),
                f.CreateBlobParameter("id_ifax" + g, JoinIds(h.IdIFax))
            };

            return parameters;
        }

        /// <summary>
        /// Joins the ids with commas and no spaces: [3,5,8] gives "3,5,8", [7] gives "7", and an
        /// empty array gives an empty string, which ToIntArray turns back into an empty array. A
        /// null array throws when Length is read.
        /// </summary>
        [SuppressMessage("Globalization", "CA1303:Literals must not be passed as localized parameters", Justification = "This is SupplyType Name")]
        private static string JoinIds(int[] f)
        {
            string s = string.Empty;
            for (int i = 0; i < f.Length; i++)
            {
                // The separator goes before every element after the first, so the result has no
                // trailing comma.
                if (i > 0)
                {
                    s += ",";
                }

                s += f[i].ToString();
            }

            return s;
        }

        /// <summary>
        /// A contact's IndvID is held as text but written as an int, so it must parse as an integer
        /// or int.Parse throws; GetContacts turns it back into text with ToString. Unlike the read
        /// side, this set also carries the three passwords.
        /// </summary>
        [SuppressMessage("Globalization", "CA1303:Literals must not be passed as localized parameters", Justification = "This is SupplyType Name")]
        internal static List<IDbDataParameter> ContactParameterSet(IDbController f, string g, IndvPersonalAddressValue h)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("property_id" + g, int.Parse(h.IndvID)),
                f.CreateParameter("contact_id" + g, h.Id),
                f.CreateParameter("display_name" + g, h.DisplayName),
                f.CreateParameter("send_keisyou" + g, h.SendKeisyou),
                f.CreateParameter("display_name_kana" + g, h.DisplayNameKana),
                f.CreateParameter("mail_address" + g, h.MailAddress),
                f.CreateParameter("company" + g, h.SendCorpName),
                f.CreateParameter("department" + g, h.SendPostName),
                f.CreateParameter("recipient" + g, h.SendAddrName),
                f.CreateParameter("smb_host_name" + g, h.SmbHostName),
                f.CreateParameter("smb_path" + g, h.SmbPath),
                f.CreateParameter("smb_login" + g, h.SmbLoginName),
                f.CreateParameter("smb_password" + g, h.SmbLoginPasswd),
                f.CreateParameter("smb_port" + g, h.SmbPort),
                f.CreateParameter("ftp_path" + g, h.FtpPath),
                f.CreateParameter("ftp_host_name" + g, h.FtpHostName),
                f.CreateParameter("ftp_login" + g, h.FtpLoginName),
                f.CreateParameter("ftp_password" + g, h.FtpLoginPasswd),
                f.CreateParameter("ftp_port" + g, h.FtpPort),
                f.CreateParameter("fax_number" + g, h.FaxNumber),
                f.CreateParameter("fax_subaddress" + g, h.FaxSubaddress),
                f.CreateParameter("fax_password" + g, h.FaxPassword),
                f.CreateParameter("fax_speed" + g, h.FaxCommSpeed),
                f.CreateParameter("fax_ecm" + g, h.FaxECM),
                f.CreateParameter("fax_encrypt_key_number" + g, h.FaxEncryptKeyNumber),
                f.CreateParameter("fax_encryption" + g, h.FaxEncryption),
                f.CreateParameter("fax_encryption_box" + g, h.FaxEncryptBoxEnabled),
                f.CreateParameter("fax_encrypt_box_id" + g, h.FaxEncryptBoxID),
                f.CreateParameter("ifax_address" + g, h.InetFAXAddr),
                f.CreateParameter("ifax_mode" + g, h.InetFAXMode),
                f.CreateParameter("ifax_resolution" + g, h.InetFAXResolution),
                f.CreateParameter("ifax_file_type" + g, h.InetFAXFileType),
                f.CreateParameter("ifax_send_mode" + g, h.IFaxSendModeType),
                f.CreateParameter("ifax_paper_size" + g, h.InetFAXPaperSize),
                f.CreateParameter("ifax_data_size" + g, h.InetFAXDataSize)
            };

            return parameters;
        }

        /// <summary>
        /// Writes the property's own columns; Sharing goes in as the enum value that GetProperties
        /// casts back from an int.
        /// </summary>
        internal static List<IDbDataParameter> AddressParameterSet(IDbController f, string g, IndvAddressValue h)
        {
            var parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("property_id" + g, h.IndvID),
                f.CreateParameter("sharing" + g, h.Sharing),
                f.CreateParameter("display_name" + g, h.DisplayName),
                f.CreateParameter("display_name_kana" + g, h.DisplayNameKana)
            };

            return parameters;
        }

        /// <summary>
        /// Like CreateAccountParameters, this numbers by user rather than by property, so
        /// property_id repeats for each user of a property. Properties whose UserList is null or
        /// empty are skipped, and each user adds six parameters.
        /// </summary>
        internal static IDbDataParameter[] CreateUserParameters(IDbController f, string g, List<IndvAddressValue> h)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>()
            {
                f.CreateParameter("device_id", g)
            };

            int n = 1;

            foreach (var x in h)
            {
                if (x.UserList != null && x.UserList.Users.Count > 0)
                {
                    foreach (var y in x.UserList.Users)
                    {
                        parameters.Add(f.CreateParameter($"login_name{n}", y.UserName));
                        parameters.Add(f.CreateParameter($"login_user_name{n}", y.UserLogin));
                        parameters.Add(f.CreateParameter($"property_id{n}", x.IndvID));
                        parameters.Add(f.CreateParameter($"user_id{n}", y.UserID));
                        parameters.Add(f.CreateParameter($"login_user_name_kana{n}", y.UserNameKana));
                        parameters.Add(f.CreateParameter($"is_user_selected{n}", y.IsUserSelected));
                        n++;
                    }
                }
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Builds the parameters for a statement scoped to one property of a device.
        /// </summary>
        internal static IDbDataParameter[] CreatePropertyParameters(IDbController f, string g, int h)
        {
            return new IDbDataParameter[]
            {
                f.CreateParameter("deviceId", g),
                f.CreateParameter("propertyId", h)
            };
        }
    }
}
