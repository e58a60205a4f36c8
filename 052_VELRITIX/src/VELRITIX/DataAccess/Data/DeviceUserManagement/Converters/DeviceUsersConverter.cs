/*
 * Turns rows from an IDataReader into device-user, simple-login and security-policy domain
 * objects. The list builders call Read() until it returns false and map each row, so an empty
 * result gives an empty list or dictionary, never null. The policy and lockout readers call Read()
 * once and return null when no row exists. GetSimpleLoginValue expects the caller to have already
 * positioned the reader on a row. Nullable columns go through the extension getters from
 * OBROVIK.DataAccess.DbController.Extensions. The plain GetOrdinal-based getters are used for
 * columns the queries are expected to return as non-NULL.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.DataAccess.DbController.Extensions;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Converters
{
    internal static class DeviceUsersConverter
    {
        /// <summary>
        /// Each loop pass advances the reader before mapping the row, so the reader is fully
        /// consumed when this returns.
        /// </summary>
        internal static IEnumerable<SimpleLoginValue> GetSimpleLoginValues(IDataReader dataReader)
        {
            var list = new List<SimpleLoginValue>();

            while (dataReader.Read())
            {
                var value = GetSimpleLoginValue(dataReader);

                list.Add(value);
            }

            return list;
        }

        /// <summary>
        /// Reads the current row only and never calls Read(). Calling it before the first Read() or
        /// after the last row fails inside the reader. GetOrdinal throws IndexOutOfRangeException
        /// if a named column is absent from the result set.
        /// </summary>
        internal static SimpleLoginValue GetSimpleLoginValue(IDataReader dataReader)
        {
            var value = new SimpleLoginValue
            {
                Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                IconId = dataReader.GetByte(dataReader.GetOrdinal("icon_id")),
                Name = dataReader.GetStringNullable("name"),
                AuthenticationMode = dataReader.GetEnum<AuthenticationType>("authentication_mode"),
                LoginUserName = dataReader.GetString(dataReader.GetOrdinal("login_user_name")),
                LoginUserNameId = dataReader.GetInt32(dataReader.GetOrdinal("login_user_name_id")),
                PasswordLogin = dataReader.GetBoolean(dataReader.GetOrdinal("is_password_login")),
                IsLocalDefaultAdmin = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_default_admin"))
            };

            return value;
        }

        internal static Dictionary<int, string> GetSimpleLoginPasswords(IDataReader dataReader)
        {
            // Keys are simple-login ids. A NULL login_password is stored as the value returned by
            // GetStringNullable rather than skipped.
            var dict = new Dictionary<int, string>();

            while (dataReader.Read())
            {
                var id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                var pwd = dataReader.GetStringNullable("login_password");

                // Dictionary.Add throws ArgumentException if two rows share an id. The result set
                // must therefore hold each id at most once.
                dict.Add(id, pwd);
            }

            return dict;
        }
        
        internal static Dictionary<string, string> GetDeviceUsersPasswords(IDataReader dataReader)
        {
            // The default string comparer is case-sensitive and ordinal, so "Admin" and "admin"
            // become two separate keys.
            var dict = new Dictionary<string, string>();

            while (dataReader.Read())
            {
                var login = dataReader.GetString(dataReader.GetOrdinal("login"));
                var pwd = dataReader.GetStringNullable("pass");

                // Only the first row seen for a login is kept. For example, rows (bob, x) then
                // (bob, y) yield bob → x, so which password wins depends on the query's row order.
                if (!dict.ContainsKey(login))
                {
                    dict.Add(login, pwd);
                }
            }

            return dict;
        }

        internal static EditDeviceUser GetUser(IDataReader dataReader)
        {
            // Builds the full list and then takes its first element. Every row is mapped and the
            // reader is exhausted, and an empty result returns null.
            return GetUsers(dataReader).FirstOrDefault();
        }

        internal static IEnumerable<EditDeviceUser> GetUsers(IDataReader dataReader)
        {
            var list = new List<EditDeviceUser>();

            while (dataReader.Read())
            {
                var deviceUser = GetOneUser(dataReader);

                list.Add(deviceUser);
            }

            return list;
        }

        internal static IEnumerable<DocumentBoxOwner> GetUsersWithDefaultAdmin(IDataReader dataReader)
        {
            // Maps only login and display name. The default-admin rows are distinguished only by
            // whatever query produced this reader.
            var list = new List<DocumentBoxOwner>();

            while (dataReader.Read())
            {
                var user = new DocumentBoxOwner();
                user.Login = dataReader.GetString(dataReader.GetOrdinal("login"));
                user.UserName = dataReader.GetStringNullable("name");

                list.Add(user);
            }

            return list;
        }
        
        internal static PasswordPolicySettings GetPasswordPolicySettings(IDataReader dataReader)
        {

            // At most one row is read. Any further rows are left unread, and a null return means
            // no policy row exists.
            if (!dataReader.Read())
            {
                return null;
            }
            var settings = new PasswordPolicySettings();
            settings.UsePasswordPolicy = dataReader.GetBooleanNullable("use_password_policy");
            settings.MaximumPasswordAge = dataReader.GetIntNullable("maximum_password_age");
            // The lifted nullable comparisons decide the flag. A NULL UsePasswordPolicy gives
            // false, because null == true is false. With the policy on, age 0 gives false, age 90
            // gives true, and a NULL age also gives true, because null != 0 is true.
            settings.UseMaximumPasswordAge = settings.UsePasswordPolicy == true && settings.MaximumPasswordAge != 0;
        
            settings.MinimumPasswordLength = dataReader.GetIntNullable("minimum_password_length");
            // Follows the same rule as the age flag. With the policy on, a NULL or non-zero
            // minimum length turns UseMinimumPasswordLength on, and only an explicit 0 leaves it
            // off.
            settings.UseMinimumPasswordLength = settings.UsePasswordPolicy == true && settings.MinimumPasswordLength != 0;

            // The character-rule flags are copied as nullable values without regard to
            // UsePasswordPolicy. A rule can read true while the policy itself is off.
            settings.NoMoreTwoIdenticalCharaters = dataReader.GetBooleanNullable("no_more_two_identical_chars");
            settings.RejectCommonPasswords = dataReader.GetBooleanNullable("reject_common_passwords");
            settings.AtLeastOneUppercase = dataReader.GetBooleanNullable("one_uppercase");
            settings.AtLeastOneLowercase = dataReader.GetBooleanNullable("one_lowercase");
            settings.AtLeastOneNumber = dataReader.GetBooleanNullable("one_number");
            settings.AtLeastOneSymbol = dataReader.GetBooleanNullable("one_symbol");

            return settings;
        }
        
        internal static AccountLockoutSettings GetAccountLockoutSettings(IDataReader dataReader)
        {
            // Like the password policy, this reads only the first row and returns null for an
            // empty result.
            if (!dataReader.Read())
            {
                return null;
            }
            // Every field is nullable. A NULL target column leaves Target null instead of mapping
            // it to an enum member.
            var settings = new AccountLockoutSettings
            {
                Enable = dataReader.GetBooleanNullable("enable"),
                Duration = dataReader.GetIntNullable("duration"),
                Retries = dataReader.GetIntNullable("retries"),
                Target = dataReader.GetEnumNullable<LockoutTarget>("target"),
            };

            return settings;
        }
        
        /// <summary>
        /// Maps one user from the current row and does not advance the reader. GetUsers is
        /// responsible for calling Read().
        /// </summary>
        private static EditDeviceUser GetOneUser(IDataReader dataReader)
        {
            var deviceUser = new EditDeviceUser();
            deviceUser.UserLogin = dataReader.GetString(dataReader.GetOrdinal("login"));
            deviceUser.UserName = dataReader.GetStringNullable("name");
            deviceUser.UserNameKana = dataReader.GetStringNullable("name_kana");
            deviceUser.UserPassword = dataReader.GetStringNullable("pass");
            deviceUser.UserEmail = dataReader.GetStringNullable("email");
            deviceUser.UserDomainName = dataReader.GetStringNullable("domain_name");
            deviceUser.UserAuthType = dataReader.GetStringNullable("authentication_type");
            // A NULL group_id becomes 0, so a user with no group cannot be told apart from one
            // whose group id is 0.
            deviceUser.UserGroupId = dataReader.GetIntNullable("group_id") ?? 0;
            // IsLDAPEnabled is an int read from ldap_full_name, with NULL mapped to 0. Callers get
            // the raw stored number, not a bool.
            deviceUser.IsLDAPEnabled = dataReader.GetIntNullable("ldap_full_name") ?? 0;
            deviceUser.CloudUserName = dataReader.GetStringNullable("cloud_user_name");
            deviceUser.OAuth2UserName = dataReader.GetStringNullable("oauth2_user_name");
            deviceUser.OAuth2Password = dataReader.GetStringNullable("oauth2_password");
            // These flags use the non-nullable GetBoolean. The query must return a non-NULL value
            // for each of these columns.
            deviceUser.AllowAdministratorAccess = dataReader.GetBoolean(dataReader.GetOrdinal("allow_admin_access"));
            deviceUser.IsAllowAdministratorAccessEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("allow_admin_access_enabled"));
            deviceUser.UserAccountCode = dataReader.GetStringNullable("account_code");
            deviceUser.UserAccountId = dataReader.GetStringNullable("account_id");
            // Language is read with the non-nullable GetString, unlike the other language and
            // default-screen fields, which accept NULL.
            deviceUser.UserLanguage = dataReader.GetString(dataReader.GetOrdinal("language"));
            deviceUser.UserDefaultLanguageSetting = dataReader.GetStringNullable("def_language_setting");
            deviceUser.UserKeyboardLanguage = dataReader.GetStringNullable("keyboard_language");
            deviceUser.DefaultScreen = dataReader.GetStringNullable("def_screen");
            deviceUser.UserDefaultSystemUserSetting = dataReader.GetStringNullable("def_screen_setting");
            deviceUser.DefaultAddressBook = dataReader.GetStringNullable("def_address_book");
            deviceUser.DefaultScreenForSendFax = dataReader.GetStringNullable("def_screen_for_send_fax");
            deviceUser.IdCardInformation = dataReader.GetStringNullable("id_card_information");
            deviceUser.DefaultScreenForFavoritesApplication = dataReader.GetStringNullable("def_screen_favorites_appl");
            deviceUser.DefaultApplication = dataReader.GetStringNullable("def_application");
            deviceUser.IsDefaultApplicationEnabaled = dataReader.GetBoolean(dataReader.GetOrdinal("def_appl_enbaled"));
            deviceUser.RestrPrintBlackAndWhite = dataReader.GetBoolean(dataReader.GetOrdinal("restr_print"));
            deviceUser.RestrPrintFullColor = dataReader.GetBoolean(dataReader.GetOrdinal("restr_print_color"));
            deviceUser.RestrCopyBlackAndWhite = dataReader.GetBoolean(dataReader.GetOrdinal("restr_copy"));
            deviceUser.RestrCopySingleColor = dataReader.GetBoolean(dataReader.GetOrdinal("restr_copy_color"));
            deviceUser.RestrCopyFullColor = dataReader.GetBoolean(dataReader.GetOrdinal("restr_copy_full_color"));
            deviceUser.RestrFaxTX = dataReader.GetBoolean(dataReader.GetOrdinal("restr_fax_tx"));
            deviceUser.RestrSend = dataReader.GetBoolean(dataReader.GetOrdinal("restr_send"));
            deviceUser.RestrStoreInBox = dataReader.GetBoolean(dataReader.GetOrdinal("restr_store_in_box"));
            deviceUser.RestrStoringInMemory = dataReader.GetBoolean(dataReader.GetOrdinal("restr_store_in_memory"));
            // The three restriction fields are converted to their enums by the GetEnum extension
            // from the column values named here.
            deviceUser.RestrDuplex = dataReader.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.DuplexRestriction>("restr_duplex");
            deviceUser.RestrCombine = dataReader.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.CombineRestriction>("restr_combine");
            deviceUser.RestrEcoPrint = dataReader.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.EcoPrintRestriction>("restr_eco_print");
            deviceUser.IsIdCardActivated = dataReader.GetBoolean(dataReader.GetOrdinal("is_id_card_activated"));
            deviceUser.IsDefaultAdmin = dataReader.GetBoolean(dataReader.GetOrdinal("is_default_admin"));
            deviceUser.PwrUserPaperSetting = dataReader.GetBoolean(dataReader.GetOrdinal("pwr_user_paper_setting"));
            deviceUser.PwrUserAddressBook = dataReader.GetBoolean(dataReader.GetOrdinal("pwr_user_adddress_book"));
            deviceUser.PwrUserAuthJobAccInfo = dataReader.GetBoolean(dataReader.GetOrdinal("pwr_user_job_acc_info"));
            deviceUser.PwrUserNetworkSetting = dataReader.GetBoolean(dataReader.GetOrdinal("pwr_user_network_setting"));
            deviceUser.PwrUserBasicSetting = dataReader.GetBoolean(dataReader.GetOrdinal("pwr_user_basic_setting"));
            deviceUser.PwrUserAdvancedSetting = dataReader.GetBoolean(dataReader.GetOrdinal("pwr_user_advanced_setting"));
            // UserId is read last with GetInt32 and is expected to be non-NULL for every user row.
            deviceUser.UserId = dataReader.GetInt32(dataReader.GetOrdinal("user_id"));
            return deviceUser;
        }
    }
}
