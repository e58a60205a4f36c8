/*
 * Extension methods on IDataReader that turn query rows into user-management objects: login keys,
 * password maps, editable device users, document box owners, and password policy and lockout
 * settings. The list readers loop on Read and pass each row to a single-row mapper, so those
 * single-row mappers expect the reader to already be on a row. The settings readers call Read once
 * themselves and return null when there is no row. Columns are looked up by name, so any query
 * feeding these methods must return the exact column names read here.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Extensions;
using System.Collections.Generic;

namespace DeviceQueries2
{
    internal static class UserRecordMapper
    {
        /// <summary>
        /// Calls Read until it returns false and maps each row with ReadSimpleLoginValue. An empty
        /// result set gives an empty list, never null, and the reader is left fully consumed.
        /// </summary>
        internal static IEnumerable<SimpleLoginValue> ReadSimpleLoginValues(this IDataReader reader)
        {
            // リストに変換
            var result = new List<SimpleLoginValue>();
            while (reader.Read())
            {
                var row = reader.ReadSimpleLoginValue();
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Maps only the current row and never calls Read, so the caller must position the reader
        /// first. GetOrdinal throws if a named column is missing from the result set, and icon_id
        /// is read as a single byte.
        /// </summary>
        internal static SimpleLoginValue ReadSimpleLoginValue(this IDataReader f)
        {
            return new SimpleLoginValue
            {
                Id = f.GetInt32(f.GetOrdinal("id")),
                IconId = f.GetByte(f.GetOrdinal("icon_id")),
                Name = f.GetStringNullable("name"),
                AuthenticationMode = f.GetEnum<AuthenticationType>("authentication_mode"),
                LoginUserName = f.GetString(f.GetOrdinal("login_user_name")),
                LoginUserNameId = f.GetInt32(f.GetOrdinal("login_user_name_id")),
                PasswordLogin = f.GetBoolean(f.GetOrdinal("is_password_login")),
                IsLocalDefaultAdmin = f.GetBoolean(f.GetOrdinal("is_local_default_admin"))
            };
        }

        /// <summary>
        /// Builds a map from id to password out of every remaining row; each value comes from
        /// GetStringNullable.
        /// </summary>
        internal static Dictionary<int, string> ReadLoginPasswords(this IDataReader reader)
        {
            var result = new Dictionary<int, string>();
            while (reader.Read())
            {
                var id = reader.GetInt32(reader.GetOrdinal("id"));
                var pass = reader.GetStringNullable("login_password");
                // Dictionary.Add throws ArgumentException if two rows share an id, so the query
                // must return each id at most once.
                result.Add(id, pass);
            }
            return result;
        }

        /// <summary>
        /// Maps each login to a password and, unlike ReadLoginPasswords, accepts the same login on
        /// several rows.
        /// </summary>
        internal static Dictionary<string, string> ReadPasswordsByLogin(this IDataReader reader)
        {
            var result = new Dictionary<string, string>();
            while (reader.Read())
            {
                var login = reader.GetString(reader.GetOrdinal("login"));
                var pass = reader.GetStringNullable("pass");
                // Keeps only the first row seen for a login: rows (a, p1) then (a, p2) give a →
                // p1, so the query's row order decides which password wins. Keys use the default
                // case-sensitive comparer, so "A" and "a" are separate entries.
                if (!result.ContainsKey(login))
                {
                    result.Add(login, pass);
                }
            }
            return result;
        }

        /// <summary>
        /// Maps every remaining row through ReadEditDeviceUsers and then takes the first, so the
        /// reader is consumed; the result is null when there are no rows.
        /// </summary>
        internal static EditDeviceUser ReadFirstEditDeviceUser(this IDataReader f)
        {
            return f.ReadEditDeviceUsers().FirstOrDefault();
        }

        internal static IEnumerable<EditDeviceUser> ReadEditDeviceUsers(this IDataReader reader)
        {
            // リストに変換
            var result = new List<EditDeviceUser>();
            while (reader.Read())
            {
                var row = reader.ReadEditDeviceUser();
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Each row is mapped first, but it is kept only when authentication_type is exactly the
        /// string Local. The comparison is case-sensitive, and a null type never matches.
        /// </summary>
        internal static IEnumerable<DocumentBoxOwner> ReadDocumentBoxOwners(this IDataReader reader)
        {
            List<DocumentBoxOwner> result = new List<DocumentBoxOwner>();
            while (reader.Read())
            {
                DocumentBoxOwner row = new DocumentBoxOwner();
                row.Login = reader.GetString(reader.GetOrdinal("login"));
                row.UserName = reader.GetStringNullable("name");
                if (reader.GetStringNullable("authentication_type") == "Local")
                {
                    result.Add(row);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads at most one row, and any later rows are ignored.
        /// </summary>
        internal static PasswordPolicySettings ReadPasswordPolicySettings(this IDataReader reader)
        {
            var result = new PasswordPolicySettings();
            // With no row the method returns null, not the empty object made above, so callers
            // must handle null.
            if (!reader.Read())
                return null;

            result.UsePasswordPolicy = reader.GetBooleanNullable("use_password_policy");
            result.MaximumPasswordAge = reader.GetIntNullable("maximum_password_age");
            // The Use flags are computed, not read from columns. Each is true only when the policy
            // flag is exactly true and the value is not 0. For example, policy true with age 90
            // gives true, policy true with age 0 gives false, and policy null gives false. With
            // policy true and a null age, the lifted comparison null != 0 is true, so the flag is
            // true.
            result.UseMaximumPasswordAge = result.UsePasswordPolicy == true && result.MaximumPasswordAge != 0;
            result.MinimumPasswordLength = reader.GetIntNullable("minimum_password_length");
            result.UseMinimumPasswordLength = result.UsePasswordPolicy == true && result.MinimumPasswordLength != 0;
            result.NoMoreTwoIdenticalCharaters = reader.GetBooleanNullable("no_more_two_identical_chars");
            result.RejectCommonPasswords = reader.GetBooleanNullable("reject_common_passwords");
            result.AtLeastOneUppercase = reader.GetBooleanNullable("one_uppercase");
            result.AtLeastOneLowercase = reader.GetBooleanNullable("one_lowercase");
            result.AtLeastOneNumber = reader.GetBooleanNullable("one_number");
            result.AtLeastOneSymbol = reader.GetBooleanNullable("one_symbol");
            return result;
        }

        /// <summary>
        /// Like ReadPasswordPolicySettings, maps only the first row and returns null when the
        /// result set is empty.
        /// </summary>
        internal static AccountLockoutSettings ReadAccountLockoutSettings(this IDataReader reader)
        {
            if (!reader.Read())
                return null;

            return new AccountLockoutSettings
            {
                Enable = reader.GetBooleanNullable("enable"),
                Duration = reader.GetIntNullable("duration"),
                Retries = reader.GetIntNullable("retries"),
                Target = reader.GetEnumNullable<LockoutTarget>("target")
            };
        }

        /// <summary>
        /// Maps one row the reader is already on into an EditDeviceUser; within this class only
        /// ReadEditDeviceUsers calls it.
        /// </summary>
        private static EditDeviceUser ReadEditDeviceUser(this IDataReader f)
        {
            EditDeviceUser row = new EditDeviceUser();
            row.UserLogin = f.GetString(f.GetOrdinal("login"));
            row.UserName = f.GetStringNullable("name");
            row.UserNameKana = f.GetStringNullable("name_kana");
            row.UserPassword = f.GetStringNullable("pass");
            row.UserEmail = f.GetStringNullable("email");
            row.UserDomainName = f.GetStringNullable("domain_name");
            row.UserAuthType = f.GetStringNullable("authentication_type");
            // A null group_id becomes 0, and a null ldap_full_name becomes 0 in IsLDAPEnabled, so
            // callers cannot tell a null column from a stored 0.
            row.UserGroupId = f.GetIntNullable("group_id") ?? 0;
            row.IsLDAPEnabled = f.GetIntNullable("ldap_full_name") ?? 0;
            row.CloudUserName = f.GetStringNullable("cloud_user_name");
            row.OAuth2UserName = f.GetStringNullable("oauth2_user_name");
            row.OAuth2Password = f.GetStringNullable("oauth2_password");
            row.AllowAdministratorAccess = f.GetBoolean(f.GetOrdinal("allow_admin_access"));
            row.IsAllowAdministratorAccessEnabled = f.GetBoolean(f.GetOrdinal("allow_admin_access_enabled"));
            row.UserAccountCode = f.GetStringNullable("account_code");
            row.UserAccountId = f.GetStringNullable("account_id");
            row.UserLanguage = f.GetString(f.GetOrdinal("language"));
            row.UserDefaultLanguageSetting = f.GetStringNullable("def_language_setting");
            row.UserKeyboardLanguage = f.GetStringNullable("keyboard_language");
            row.DefaultScreen = f.GetStringNullable("def_screen");
            row.UserDefaultSystemUserSetting = f.GetStringNullable("def_screen_setting");
            row.DefaultAddressBook = f.GetStringNullable("def_address_book");
            row.DefaultScreenForSendFax = f.GetStringNullable("def_screen_for_send_fax");
            row.IdCardInformation = f.GetStringNullable("id_card_information");
            row.DefaultScreenForFavoritesApplication = f.GetStringNullable("def_screen_favorites_appl");
            row.DefaultApplication = f.GetStringNullable("def_application");
            row.IsDefaultApplicationEnabaled = f.GetBoolean(f.GetOrdinal("def_appl_enbaled"));
            row.RestrPrintBlackAndWhite = f.GetBoolean(f.GetOrdinal("restr_print"));
            row.RestrPrintFullColor = f.GetBoolean(f.GetOrdinal("restr_print_color"));
            row.RestrCopyBlackAndWhite = f.GetBoolean(f.GetOrdinal("restr_copy"));
            row.RestrCopySingleColor = f.GetBoolean(f.GetOrdinal("restr_copy_color"));
            row.RestrCopyFullColor = f.GetBoolean(f.GetOrdinal("restr_copy_full_color"));
            row.RestrFaxTX = f.GetBoolean(f.GetOrdinal("restr_fax_tx"));
            row.RestrSend = f.GetBoolean(f.GetOrdinal("restr_send"));
            row.RestrStoreInBox = f.GetBoolean(f.GetOrdinal("restr_store_in_box"));
            row.RestrStoringInMemory = f.GetBoolean(f.GetOrdinal("restr_store_in_memory"));
            // The three restriction columns are converted to enums through GetEnum, and the enum
            // types are written with their full namespace because that namespace is not imported.
            row.RestrDuplex = f.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.DuplexRestriction>("restr_duplex");
            row.RestrCombine = f.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.CombineRestriction>("restr_combine");
            row.RestrEcoPrint = f.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.EcoPrintRestriction>("restr_eco_print");
            row.IsIdCardActivated = f.GetBoolean(f.GetOrdinal("is_id_card_activated"));
            row.IsDefaultAdmin = f.GetBoolean(f.GetOrdinal("is_default_admin"));
            row.PwrUserPaperSetting = f.GetBoolean(f.GetOrdinal("pwr_user_paper_setting"));
            row.PwrUserAddressBook = f.GetBoolean(f.GetOrdinal("pwr_user_adddress_book"));
            row.PwrUserAuthJobAccInfo = f.GetBoolean(f.GetOrdinal("pwr_user_job_acc_info"));
            row.PwrUserNetworkSetting = f.GetBoolean(f.GetOrdinal("pwr_user_network_setting"));
            row.PwrUserBasicSetting = f.GetBoolean(f.GetOrdinal("pwr_user_basic_setting"));
            row.PwrUserAdvancedSetting = f.GetBoolean(f.GetOrdinal("pwr_user_advanced_setting"));
            // Assignment order has no effect on the result, because each column is looked up by
            // name rather than by position.
            row.UserId = f.GetInt32(f.GetOrdinal("user_id"));
            return row;
        }
    }
}
