/*
 * Builds parameter sets for the device user queries: the device id, a simple login key, a single
 * user looked up by login, a full new user, password policy and account lockout settings. The
 * fixed-shape methods create one named parameter per field through IDbController and put the
 * device id first where they take one. The list lookups instead pass a string array, a placeholder
 * name and the query text to CreateListParams, inherited from BaseDbParamsHelper. That call
 * returns an IDbDataParameterForList for a query over a variable number of values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using System.Linq;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Helpers
{
    /// <summary>
    /// Device users helper.
    /// </summary>
    internal class DeviceUsersHelper : BaseDbParamsHelper
    {
        #region Login
        /// <summary>
        /// Returns db parameter for device Id.
        /// </summary>
        /// <param name="dbController">Db controller.</param>
        /// <param name="deviceId">Device Id.</param>
        /// <returns></returns>
        internal static IDbDataParameter[] DeviceParam(IDbController dbController, string deviceId)
        {
           // Produces the same single deviceId parameter as CreateDeviceIdParams in
           // DbParamsHelper.
           return new[] {
                dbController.CreateParameter("deviceId", deviceId)
            };
        }

        /// <summary>
        /// Maps one SimpleLoginValue to insert parameters, keyed by the device id and the key's own
        /// Id. AuthenticationMode goes in as its integer value. The two flags go through
        /// Convert.ToInt32, which for a bool gives 1 for true and 0 for false, so they are stored
        /// as numbers rather than as boolean parameters.
        /// </summary>
        internal static IDbDataParameter[] InsertSimpleKeyParams(IDbController dbController, string deviceId, SimpleLoginValue key)
        {
            // The trailing comma after the last element is legal in a C# array initializer and
            // adds no element.
            return new[] {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("id", key.Id),
                dbController.CreateParameter("icon_id", key.IconId),
                dbController.CreateParameter("name", key.Name),
                dbController.CreateParameter("authentication_mode", (int)key.AuthenticationMode),
                dbController.CreateParameter("login_user_name", key.LoginUserName),
                dbController.CreateParameter("login_password", key.LoginPassword),
                dbController.CreateParameter("login_user_name_id", key.LoginUserNameId),
                dbController.CreateParameter("is_password_login", Convert.ToInt32(key.PasswordLogin)),
                dbController.CreateParameter("is_local_default_admin", Convert.ToInt32(key.IsLocalDefaultAdmin)),
            };
        }
        #endregion

        #region Get users
        /// <summary>
        /// Pairs the device id with one login to fetch a single user. A null login is passed
        /// through unchanged.
        /// </summary>
        internal static IDbDataParameter[] GetUserParam(IDbController dbController, string deviceId, string login)
        {
            return new[] { 
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("login", login)
            };
        }

        /// <summary>
        /// Inserts device user params.
        /// </summary>
        /// <param name="dbController">Db controller.</param>
        /// <param name="deviceId">Device Id.</param>
        /// <param name="user">New device user.</param>
        /// <returns></returns>
        internal static IDbDataParameter[] InsertDeviceUserParams(IDbController dbController, string deviceId, NewDeviceUser user)
        {
            // Parameter names follow stored field names that often differ from the property names.
            // For example, restr_copy_color takes RestrCopySingleColor and pwr_user_job_acc_info
            // takes PwrUserAuthJobAccInfo. Adding a field therefore means changing both the name
            // here and the query that uses it. The device id comes first, and a null user throws
            // once the second element is built.
            return new[] {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("login", user.UserLogin),
                dbController.CreateParameter("name", user.UserName),
                dbController.CreateParameter("name_kana", user.UserNameKana),
                dbController.CreateParameter("pass", user.UserPassword),
                dbController.CreateParameter("email", user.UserEmail),
                dbController.CreateParameter("domain_name", user.UserDomainName),
                dbController.CreateParameter("authentication_type", user.UserAuthType),
                dbController.CreateParameter("group_id", user.UserGroupId),
                dbController.CreateParameter("ldap_full_name", user.IsLDAPEnabled),
                dbController.CreateParameter("cloud_user_name",user.CloudUserName),
                dbController.CreateParameter("oauth2_user_name", user.OAuth2UserName),
                dbController.CreateParameter("oauth2_password",user.OAuth2Password),
                dbController.CreateParameter("allow_admin_access",user.AllowAdministratorAccess),
                dbController.CreateParameter("allow_admin_access_enabled",user.IsAllowAdministratorAccessEnabled),
                dbController.CreateParameter("account_code", user.UserAccountCode),
                dbController.CreateParameter("account_id", user.UserAccountId),
                dbController.CreateParameter("language", user.UserLanguage),
                dbController.CreateParameter("def_language_setting", user.UserDefaultLanguageSetting),
                dbController.CreateParameter("keyboard_language", user.UserKeyboardLanguage),
                dbController.CreateParameter("def_screen", user.DefaultScreen),
                dbController.CreateParameter("def_screen_setting",user.UserDefaultSystemUserSetting),
                dbController.CreateParameter("def_address_book", user.DefaultAddressBook),
                dbController.CreateParameter("def_screen_for_send_fax", user.DefaultScreenForSendFax),
                dbController.CreateParameter("id_card_information",user.IdCardInformation),
                dbController.CreateParameter("def_screen_favorites_appl",user.DefaultScreenForFavoritesApplication),
                dbController.CreateParameter("def_application",user.DefaultApplication),
                dbController.CreateParameter("def_appl_enbaled",user.IsDefaultApplicationEnabaled),
                dbController.CreateParameter("restr_print",user.RestrPrintBlackAndWhite),
                dbController.CreateParameter("restr_print_color",user.RestrPrintFullColor),
                dbController.CreateParameter("restr_copy",user.RestrCopyBlackAndWhite),
                dbController.CreateParameter("restr_copy_color",user.RestrCopySingleColor),
                dbController.CreateParameter("restr_copy_full_color",user.RestrCopyFullColor),
                dbController.CreateParameter("restr_fax_tx", user.RestrFaxTX),
                dbController.CreateParameter("restr_send",user.RestrSend),
                dbController.CreateParameter("restr_store_in_box",user.RestrStoreInBox),
                dbController.CreateParameter("restr_store_in_memory", user.RestrStoringInMemory),
                dbController.CreateParameter("restr_duplex",user.RestrDuplex),
                dbController.CreateParameter("restr_combine",user.RestrCombine),
                dbController.CreateParameter("restr_eco_print",user.RestrEcoPrint),
                dbController.CreateParameter("is_id_card_activated",user.IsIdCardActivated),
                dbController.CreateParameter("is_default_admin", user.IsDefaultAdmin),
                dbController.CreateParameter("is_default_device_admin", user.IsDefaultDeviceAdmin),
                dbController.CreateParameter("pwr_user_paper_setting", user.PwrUserPaperSetting),
                dbController.CreateParameter("pwr_user_adddress_book", user.PwrUserAddressBook),
                dbController.CreateParameter("pwr_user_job_acc_info",user.PwrUserAuthJobAccInfo),
                dbController.CreateParameter("pwr_user_network_setting",user.PwrUserNetworkSetting),
                dbController.CreateParameter("pwr_user_basic_setting",user.PwrUserBasicSetting),
                dbController.CreateParameter("pwr_user_advanced_setting",user.PwrUserAdvancedSetting)
            };
        }

        /// <summary>
        /// Returns db parameters for users.
        /// </summary>
        /// <param name="dbController">Db controller.</param>
        /// <param name="deviceId">Device Id.</param>
        /// <param name="userIds">User IDs.</param>
        /// <param name="query">Query.</param>
        /// <returns></returns>
        internal static IDbDataParameterForList GetUsersParam(IDbController dbController, string deviceId, List<string> userIds, string query)
        {
            // Copies userIds into an array and hands it to CreateListParams under the placeholder
            // @userIds, together with the query text. A null list throws NullReferenceException
            // before that call.
            return CreateListParams(dbController, userIds.ToArray(), "@userIds", query);
        }

        internal static IDbDataParameterForList GetSimpleLoginKeysParams(IDbController dbController, IEnumerable<int> ids, string query)
        {
            // The ids are turned into strings first because CreateListParams takes a string array.
            // For example, ids 3 and 17 become "3" and "17" under the placeholder @ids. ToArray
            // enumerates the sequence exactly once.
            return CreateListParams(dbController, ids.Select(id=>id.ToString()).ToArray(), "@ids", query);
        }
        #endregion

        #region Get users by logins
        /// <summary>
        /// Returns db parameters.
        /// </summary>
        /// <param name="dbController">Db controller.</param>
        /// <param name="logins">Logins.</param>
        /// <param name="query">Query.</param>
        /// <returns></returns>
        internal static IDbDataParameterForList GetUsersParams(IDbController dbController, IEnumerable<string> logins, string query)
        {
            // Follows the same pattern with the placeholder @logins. Unlike GetUsersParam it takes
            // no device id at all, so any device filtering rests on the query text.
            return CreateListParams(dbController, logins.ToArray(), "@logins", query);
        }
        #endregion

        #region Password policy
        /// <summary>
        /// Flattens the policy switch, the maximum age, the minimum length and the character rules
        /// into parameters after the device id. No range or consistency check is done here; values
        /// go in exactly as the settings hold them.
        /// </summary>
        internal static IDbDataParameter[] InsertPasswordPolicySettings(IDbController dbController, string deviceId, PasswordPolicySettings settings)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("use_password_policy", settings.UsePasswordPolicy),
                dbController.CreateParameter("maximum_password_age", settings.MaximumPasswordAge),
                dbController.CreateParameter("minimum_password_length", settings.MinimumPasswordLength),
                dbController.CreateParameter("no_more_two_identical_chars", settings.NoMoreTwoIdenticalCharaters),
                dbController.CreateParameter("reject_common_passwords", settings.RejectCommonPasswords),
                dbController.CreateParameter("one_uppercase", settings.AtLeastOneUppercase),
                dbController.CreateParameter("one_lowercase", settings.AtLeastOneLowercase),
                dbController.CreateParameter("one_number", settings.AtLeastOneNumber),
                dbController.CreateParameter("one_symbol", settings.AtLeastOneSymbol)
            };
        }
        #endregion

        #region Account lockout
        /// <summary>
        /// Besides the device id, lockout needs four values: whether it is enabled, its duration,
        /// the retry count and the target. None of them is checked here.
        /// </summary>
        internal static IDbDataParameter[] InsertAccountLockoutSettings(IDbController dbController, string deviceId, AccountLockoutSettings settings)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("enable", settings.Enable),
                dbController.CreateParameter("duration", settings.Duration),
                dbController.CreateParameter("retries", settings.Retries),
                dbController.CreateParameter("target", settings.Target)
            };
        }
        #endregion
    }
}
