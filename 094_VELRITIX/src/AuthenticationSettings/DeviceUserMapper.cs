/*
 * Translates users in both directions between the device's UserValue shape and the domain model's
 * DeviceUser types. ConvertToDeviceUsers reads a UserListValue into NewDeviceUser objects,
 * protecting passwords and resolving the default application through SetAdditionalTempInformation.
 * ConvertToUserValues and ConvertToUserValue go the other way: each delegates to
 * ConvertToGarvezoUserValue and then adds the new login. The shared UserModel argument decides
 * which optional settings apply, since a null UserAuthority, language setting, system-user setting
 * or address book mapper switches the matching mapping off. The two static EncryptionDesHelper
 * instances are shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;

namespace AuthenticationSettings
{
    /// <summary>
    /// Provides methods to convert device user values into domain model device users and back.
    /// </summary>
    internal static class DeviceUserMapper
    {
        /// <summary>
        /// Incoming language and system-user settings are compared against these two values, and
        /// only an exact, case-sensitive match has any effect on the outgoing UserValue.
        /// </summary>
        private const string systemSettingString = "SYSTEM";
        private const string userSettingString = "USER";

        /// <summary>
        /// Built once with false and true; reading from the device protects passwords with the
        /// instance built with true, and writing back unprotects with the one built with false.
        /// </summary>
        private static readonly EncryptionDesHelper UnProtectedDesHelper = new(false);
        private static readonly EncryptionDesHelper ProtectedDesHelper = new(true);

        /// <summary>
        /// Converts a "UserListValue" object into a List&lt;NewDeviceUser&gt;.
        /// </summary>
        /// <param name="deviceUserList">The device user list object.</param>
        /// <param name="deviceUserValue">The device user settings object.</param>
        /// <returns>A list of NewDeviceUser.</returns>
        internal static List<NewDeviceUser> ConvertToDeviceUsers(UserListValue deviceUserList, UserModel deviceUserValue, bool isIdCardActivated, Microsoft.Extensions.Logging.ILogger logger)
        {
            // The result holds one NewDeviceUser per device user, in input order, and is empty
            // when the list has no users.
            var dataList = new List<NewDeviceUser>();

            foreach (var deviceUser in deviceUserList.Users)
            {
                var temp = new NewDeviceUser
                {
                    UserLogin = deviceUser.UserLogin,
                    UserName = deviceUser.UserName,
                    UserPassword = ProtectedDesHelper.Protect(deviceUser.UserPassword, true),
                    UserNameKana = deviceUser.UserNameKana,
                    UserEmail = deviceUser.UserEmail,
                    UserDomainName = deviceUser.UserDomainName,
                    UserAuthType = deviceUser.UserAuthType,
                    UserGroupId = deviceUser.UserGroupId,
                    IsLDAPEnabled = deviceUser.IsLDAPEnabled,
                    CloudUserName = deviceUser.CloudUserName,
                    OAuth2UserName = deviceUser.OAuth2UserName,
                    OAuth2Password = ProtectedDesHelper.Protect(deviceUser.OAuth2Password, true),
                    UserAccountId = deviceUser.UserAccountId,
                    UserAccountCode = deviceUser.UserAccountCode,
                };

                // The model's UserAuthority decides whether authority is read at all: when it is
                // null, every user shows administrator access as granted and the switch is
                // disabled.
                if (deviceUserValue.UserAuthority == null)
                {

                    temp.AllowAdministratorAccess = true;
                    temp.IsAllowAdministratorAccessEnabled = false;
                }
                else
                {
                    // Only authority 1 counts as administrator; 0, or any other value such as 2,
                    // reads as no access, and ConvertToGarvezoUserValue later writes it back as 0.
                    // A default admin cannot have this switch changed.
                    temp.AllowAdministratorAccess = deviceUser.UserAuthority == 1;
                    temp.IsAllowAdministratorAccessEnabled = !deviceUser.IsDefaultAdmin;
                }

                temp.UserLanguage = deviceUser.UserLanguage;
                temp.UserKeyboardLanguage = deviceUser.UserKeyboardLanguage;
                temp.DefaultScreen = deviceUser.UserDefaultOperation;
                temp.DefaultScreenForSendFax = deviceUser.UserSendDefaultOperation;
                temp.DefaultAddressBook = deviceUser.UserDefaultAddressBook;
                // The favourites-application default screen is derived from the same
                // UserDefaultOperation value as DefaultScreen, translated by
                // SettingNameMap.MapLegacyName.
                temp.DefaultScreenForFavoritesApplication = SettingNameMap.MapLegacyName(deviceUser.UserDefaultOperation);
                // This runs before the restriction fields are copied, and only touches the
                // default-application fields, so its place in the sequence does not affect them.
                SetAdditionalTempInformation(temp, deviceUser, deviceUserValue);

                // An empty string leaves the NewDeviceUser's own default in place; a null value
                // passes this check and is copied.
                if (deviceUser.UserDefaultLanguageSetting != string.Empty)
                {
                    temp.UserDefaultLanguageSetting = deviceUser.UserDefaultLanguageSetting;
                }

                if (deviceUser.UserDefaultSystemUserSetting != string.Empty)
                {
                    temp.UserDefaultSystemUserSetting = deviceUser.UserDefaultSystemUserSetting;
                }

                temp.IsIdCardActivated = isIdCardActivated;
                temp.IdCardInformation = deviceUser.UserIdCardInformation;
                temp.RestrPrintBlackAndWhite = deviceUser.RestrPrintBlackAndWhite;
                temp.RestrPrintFullColor = deviceUser.RestrPrintFullColor;
                temp.RestrCopyBlackAndWhite = deviceUser.RestrCopyBlackAndWhite;
                temp.RestrCopySingleColor = deviceUser.RestrCopySingleColor;
                temp.RestrCopyFullColor = deviceUser.RestrCopyFullColor;
                temp.RestrFaxTX = deviceUser.RestrFaxTX;
                temp.RestrSend = deviceUser.RestrSend;
                temp.RestrStoreInBox = deviceUser.RestrStoreInBox;
                temp.RestrStoringInMemory = deviceUser.RestrStoringInMemory;
                // Duplex, combine and eco-print restrictions arrive as device values and are
                // turned into enums here; ConvertToGarvezoUserValue reverses this with
                // ToGarvezoString.
                temp.RestrDuplex = deviceUser.RestrDuplex.ToDuplexRestrictionEnum();
                temp.RestrCombine = deviceUser.RestrCombine.ToCombineRestrictionEnum();
                temp.RestrEcoPrint = deviceUser.RestrEcoPrint.ToEcoPrintRestrictionEnum();
                temp.IsDefaultAdmin = deviceUser.IsDefaultAdmin;
                temp.IsDefaultDeviceAdmin = deviceUser.IdDefaultDeviceAdmin;
                temp.PwrUserPaperSetting = deviceUser.RestrPowerUserPaperSetting;
                temp.PwrUserAddressBook = deviceUser.RestrPowerUserAddressBook;
                temp.PwrUserAuthJobAccInfo = deviceUser.RestrPowerUserAuthJobAccDocBox;
                temp.PwrUserNetworkSetting = deviceUser.RestrPowerUserNetworkSetting;
                temp.PwrUserBasicSetting = deviceUser.RestrPowerUserBasicSetting;
                temp.PwrUserAdvancedSetting = deviceUser.RestrPowerUserAdvanceSetting;
                //Add to Data list
                dataList.Add(temp);
            }
            return dataList;
        }

        /// <summary>
        /// Converts a List&lt;EditDeviceUser&gt; object into a list of "UserValue" (List&lt;UserValue&gt;).
        /// </summary>
        internal static List<UserValue> ConvertToUserValues(List<EditDeviceUser> deviceUserList, UserModel deviceUserValue, bool isIdCardActivated = false)
        {
            // Every edited user shares the same model and the same third argument for
            // ConvertToGarvezoUserValue.
            var resultList = new List<UserValue>();

            foreach (var newDeviceUser in deviceUserList)
            {
                var modifiedUser = ConvertToGarvezoUserValue(newDeviceUser, deviceUserValue, isIdCardActivated);
                // ConvertToGarvezoUserValue does not set UserNewLogin, so it is copied here from
                // the edited user.
                modifiedUser.UserNewLogin = newDeviceUser.UserNewLogin;

                resultList.Add(modifiedUser);
            }

            return resultList;
        }

        /// <summary>
        /// Converts an EditDeviceUser object into a "UserValue".
        /// </summary>
        internal static UserValue ConvertToUserValue(EditDeviceUser deviceUser, UserModel deviceUserValue)
        {
            // Unlike the list version, the resulting IsChangePassword comes from the edited user's
            // own flag.
            var convertedUser = ConvertToGarvezoUserValue(deviceUser, deviceUserValue, deviceUser.IsChangePassword);
            convertedUser.UserNewLogin = deviceUser.UserNewLogin;

            return convertedUser;
        }

        /// <summary>
        /// Converts the DeviceUser object into UserValue.
        /// </summary>
        private static UserValue ConvertToGarvezoUserValue(DeviceUser deviceUser, UserModel deviceUserValue, bool isChangePassword)
        {
            // UserPassword is always unprotected. A null OAuth2 user name or password becomes an
            // empty string, and the OAuth2 password is only unprotected when present.
            var user = new UserValue
            {
                UserLogin = deviceUser.UserLogin,
                UserName = deviceUser.UserName,
                UserNameKana = deviceUser.UserNameKana,
                UserPassword = UnProtectedDesHelper.Unprotect(deviceUser.UserPassword),
                IsChangePassword = isChangePassword,
                UserEmail = deviceUser.UserEmail,
                UserDomainName = deviceUser.UserDomainName,
                UserAuthType = deviceUser.UserAuthType,
                UserGroupId = deviceUser.UserGroupId,
                IsLDAPEnabled = deviceUser.IsLDAPEnabled,
                CloudUserName = deviceUser.CloudUserName,
                OAuth2UserName = deviceUser.OAuth2UserName != null ? deviceUser.OAuth2UserName : "",
                OAuth2Password = deviceUser.OAuth2Password != null ? UnProtectedDesHelper.Unprotect(deviceUser.OAuth2Password) : "",
                UserAccountCode = deviceUser.UserAccountCode,
                UserAccountId = deviceUser.UserAccountId,
                UserAuthority = deviceUser.AllowAdministratorAccess == false ? 0 : 1,
                UserLanguage = deviceUser.UserLanguage,
                UserKeyboardLanguage = deviceUser.UserKeyboardLanguage,

                UserDefaultOperation = SettingNameMap.MapFieldName(
                                            deviceUser.DefaultScreen,
                                            deviceUser.DefaultScreenForFavoritesApplication,
                                            deviceUserValue.UserFavApplDefaultOperation),

                UserSendDefaultOperation = deviceUser.DefaultScreenForSendFax,
            };

            // The language preference is only written back when the model carries one; for any
            // value other than SYSTEM or USER, UserDefaultLanguageSetting stays unset.
            if (deviceUserValue.UserDefaultLanguageSetting != null)
            {
                if (deviceUser.UserDefaultLanguageSetting == systemSettingString)
                {
                    // SYSTEM also blanks the per-user language copied in the initializer, so the
                    // user carries no language of their own.
                    user.UserLanguage = "";
                    user.UserDefaultLanguageSetting = "SYSTEM";
                }
                else if (deviceUser.UserDefaultLanguageSetting == userSettingString)
                {
                    user.UserDefaultLanguageSetting = "USER";
                }
            }

            // Mirrors the language block for the default operation; SYSTEM blanks
            // UserDefaultOperation, which must therefore run after MapFieldName has filled it.
            if (deviceUserValue.UserDefaultSystemUserSetting != null)
            {
                if (deviceUser.UserDefaultSystemUserSetting == systemSettingString)
                {
                    user.UserDefaultOperation = "";
                    user.UserDefaultSystemUserSetting = "SYSTEM";
                }
                else if (deviceUser.UserDefaultSystemUserSetting == userSettingString)
                {
                    user.UserDefaultSystemUserSetting = "USER";
                }
            }

            if (deviceUserValue.AddressBookMapper != null)
            {
                // The name is resolved in three steps. If the mapper knows a standard name for it,
                // that standard name is used. Otherwise, if the value already converts back as an
                // original name, it is kept unchanged. Otherwise the address book is cleared to
                // null.
                user.UserDefaultAddressBook = deviceUserValue.AddressBookMapper.ConvertToStandardName(deviceUser.DefaultAddressBook) != null
                    ? deviceUserValue.AddressBookMapper.ConvertToStandardName(deviceUser.DefaultAddressBook)
                    : deviceUserValue.AddressBookMapper.ConvertToOriginalName(deviceUser.DefaultAddressBook) != null
                        ? deviceUser.DefaultAddressBook
                        : null;

            }
            else
            {
                // Without a mapper no default address book is ever sent.
                user.UserDefaultAddressBook = null;
            }


            //Can enter any text not only list of app
            user.UserDefaultApplication = deviceUser.DefaultApplication;
            // The ID card information is copied as-is; the isIdCardActivated argument never
            // changes it here.
            user.UserIdCardInformation = deviceUser.IdCardInformation;

            user.RestrPrintBlackAndWhite = deviceUser.RestrPrintBlackAndWhite;
            user.RestrPrintFullColor = deviceUser.RestrPrintFullColor;
            user.RestrCopyBlackAndWhite = deviceUser.RestrCopyBlackAndWhite;
            user.RestrCopySingleColor = deviceUser.RestrCopySingleColor;
            user.RestrCopyFullColor = deviceUser.RestrCopyFullColor;
            user.RestrFaxTX = deviceUser.RestrFaxTX;
            user.RestrSend = deviceUser.RestrSend;
            user.RestrStoreInBox = deviceUser.RestrStoreInBox;
            user.RestrStoringInMemory = deviceUser.RestrStoringInMemory;
            // Converts the restriction enums back to their device strings, the reverse of the
            // reading step.
            user.RestrDuplex = deviceUser.RestrDuplex.ToGarvezoString();
            user.RestrCombine = deviceUser.RestrCombine.ToGarvezoString();
            user.RestrEcoPrint = deviceUser.RestrEcoPrint.ToGarvezoString();
            user.IsDefaultAdmin = deviceUser.IsDefaultAdmin;
            // The power-user flags are written back under their device names, for example
            // PwrUserAuthJobAccInfo to RestrPowerUserAuthJobAccDocBox.
            user.RestrPowerUserPaperSetting = deviceUser.PwrUserPaperSetting;
            user.RestrPowerUserAddressBook = deviceUser.PwrUserAddressBook;
            user.RestrPowerUserAuthJobAccDocBox = deviceUser.PwrUserAuthJobAccInfo;
            user.RestrPowerUserNetworkSetting = deviceUser.PwrUserNetworkSetting;
            user.RestrPowerUserBasicSetting = deviceUser.PwrUserBasicSetting;
            user.RestrPowerUserAdvanceSetting = deviceUser.PwrUserAdvancedSetting;

            return user;
        }

        /// <summary>
        /// Sets the additional TempInformation from DeviceUser and UserValue objects.
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="deviceUser"></param>
        /// <param name="userValue"></param>
        private static void SetAdditionalTempInformation(DeviceUser temp, UserValue deviceUser, UserModel userValue)
        {
            // A default application is only considered when three things hold: the model has a
            // default application, it has a list of all applications, and the user's default
            // operation is exactly "Application Extend".
            temp.IsDefaultApplicationEnabaled = userValue.UserDefaultApplication != null && deviceUser.UserDefaultOperation == "Application Extend" && userValue.AllApplications != null;

            //Early exit
            if (!temp.IsDefaultApplicationEnabaled) return;

            //Still in Valid?
            if (userValue.UserDefaultApplication == null || (userValue.AllApplications == null && userValue.AllApplicationsXML == null)) return;

            // Looks up the user's application number in the model's application list and takes the
            // first match's name. For example, a number "3" matching an entry with AppNumber "3"
            // yields that entry's AppName.
            temp.DefaultApplication = userValue.AllApplications
                                               .Where(x => x.AppNumber.Equals(deviceUser.UserDefaultApplication))
                                               .Select(x => x.AppName)
                                               .FirstOrDefault();

            // When no application matches, the lookup yields null, so the default application is
            // switched off again rather than left enabled with no name.
            if (string.IsNullOrEmpty(temp.DefaultApplication)) temp.IsDefaultApplicationEnabaled = false;
        }
    }
}
