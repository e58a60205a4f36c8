/*
 * Builds the constraint objects that describe which user settings a device accepts, reading
 * everything from a UserModel. GetDefault copies capability flags, treats a missing (null) part of
 * the model as an unsupported feature, trims the fax screen and address book lists by external
 * address book state, and falls back to fixed maximum lengths when a field description is absent.
 * GetSimpleLoginKeys does the same for simple login keys but returns null when they are not
 * supported. The two static defaults are the only shared state, and neither method changes them.
 */
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Helper
{
    public class DeviceUserConstainsHelper
    {

        #region Constants

        /// <summary>
        /// Fallback maximum length used whenever the model has no description for a field: login,
        /// user name, password, OAuth2 name and password, and the three simple login lengths. For
        /// example, a null UserLogin gives LoginMaxLength 16.
        /// </summary>
        private static int defaultMaxLength = 16;
        /// <summary>
        /// Applied to SubnameMaxLength in every case; no part of the model is consulted for it.
        /// </summary>
        private static int defaultSubnameMaxLength = 32;

        #endregion

        /// <summary>
        /// Get dafault constrains for users.
        /// </summary>
        /// <param name="accounts">Accounts constraints</param>
        /// <param name="userModel">User model, that describres all constraints</param>
        /// <param name="useOriginalNames">Should address book original names retured.</param>
        /// <returns>User constrains</returns>
        public static DeviceUserConstrains GetDefault(List<AccountValue> accounts, UserModel userModel, bool useOriginalNames = false)
        {
            // IsIdCardSupported and IsCloudUserNameDisplayedForNetworkUserOnly come from whether a
            // model part exists, not from a method on the model.
            DeviceUserConstrains conatins = new DeviceUserConstrains
            {
                Accounts = accounts,
                MaxUsers = userModel.MaxUsers,
                IsJobAuthorizationSettingsSupported = userModel.IsJobAuthorizationSettingsSupported(),
                IsPowerUserSettingsSupported = userModel.IsPowerUserSettingsSupported(),
                IsPowerUserDefaultUserName = userModel.IsPowerUserDefaultUserName,
                IsIdCardSupported = userModel.UserIdCardInformation != null,
                IsAuthoritySupported = userModel.IsAuthoritySupported() ,
                IsCloudUserNameSupported = userModel.IsCloudUserNameSupported() ,
                IsCloudUserNameDisplayedForNetworkUserOnly = userModel.CloudUserNameChecking != null,
                IsOAuth2Supported = userModel.IsOAuth2Supported(),
            };

            // Each optional block below sets its properties only when the model part is present;
            // when it is null those properties are not touched here.
            if (userModel.UserLanguage != null)
            {
                conatins.IsAllLanguagesSupported = true;
                conatins.AllLanguagesList = userModel.AllLanguages;
            }

            if (userModel.UserKeyboardLanguageSetting != null)
            {
                conatins.IsAllKeyboardLanguagesSupported = true;
                conatins.AllKeyboardLanguagesList = userModel.AllKeyboardLanguages;
            }

            if (userModel.UserDefaultLanguageSetting != null)
            {
                conatins.IsLanguageUseDeviceSettingSupported = true;
            }

            if (userModel.UserDefaultOperation != null)
            {
                conatins.IsDefaultScreenSupported = true;
                conatins.DefaultScreenList = userModel.AllOperations;
            }

            if (userModel.UserDefaultSystemUserSetting != null)
            {
                conatins.IsDefaultScreenUseDeviceSettingSupported = true;
            }

            // Both the operation and its list must be present, so a device with only one of them
            // gets no fax default screen support.
            if (userModel.UserSendDefaultOperation != null && userModel.AllSendOperations != null)
            {
                conatins.IsDefaultScreenForSendFaxSupported = true;
                conatins.DefaultScreenForSendFaxList = userModel.AllSendOperations;
                if (userModel.AddressBookMapper != null)
                {
                    // The "Ext Address Book" entry is removed only when a mapper exists and
                    // reports zero enabled external books; with no mapper the entry is kept.
                    if (0 == userModel.AddressBookMapper.GetEnabledExternalAddressBookOriginalNames().Count)
                    {
                        conatins.DefaultScreenForSendFaxList.Remove("Ext Address Book");
                    }
                }
            }

            if (userModel.UserDefaultAddressBook != null && userModel.AllAddressBookTypes != null)
            {
                // A copy is made so the removals below do not change the model's own list; Remove
                // on a name that is not in the list does nothing.
                conatins.DefaultAddressBookList = new List<string>(userModel.AllAddressBookTypes);
                conatins.DefaultAddressBookList.Remove("External address book 1");
                conatins.DefaultAddressBookList.Remove("External address book 2");
                conatins.DefaultAddressBookList.Remove("External address book 3");
                conatins.DefaultAddressBookList.Remove("External address book 4");
                if (userModel.AddressBookMapper != null)
                {
                    if (useOriginalNames)
                    {
                        // The enabled books' original names go after the remaining built-in types.
                        // For example, types [Local, External address book 1] with one enabled
                        // book named "X" become [Local, X].
                        var listOfEnabledExternalTypes = userModel.AddressBookMapper.GetEnabledExternalAddressBookOriginalNames();

                        conatins.DefaultAddressBookList.AddRange(listOfEnabledExternalTypes);
                    }
                    else
                    {
                        // Rebuilding from the full model list undoes the four removals, so the
                        // fixed external names appear again in this mode.
                        conatins.DefaultAddressBookList = new List<string>(userModel.AllAddressBookTypes);
                    }
                    conatins.IsDefaultAddressBookSupported = true;
                }
                else
                {
                    // With no mapper the list stays stripped of external entries but is reported
                    // as unsupported.
                    conatins.IsDefaultAddressBookSupported = false;
                }
            }

            if (userModel.UserFavApplDefaultOperation != null && userModel.AllFavApplOperations != null)
            {
                // Support needs at least one operation, yet the list is assigned even when it is
                // empty.
                conatins.IsDefaultScreenForFavoritesAppSupported = userModel.AllFavApplOperations.Count > 0;
                conatins.DefaultScreenForFavoritesAppList = userModel.AllFavApplOperations;
            }

            if (userModel.UserDefaultApplication != null && userModel.AllApplications != null)
            {
                conatins.IsDefaultAppSupported = true;
                // Only the application names are kept; the rest of each application entry is
                // dropped.
                conatins.DefaultAppList = new List<string>(userModel.AllApplications.Select(application => application.AppName));
            }

            conatins.SupportPrintBlackAndWhite = userModel.SupportPrintBlackAndWhite;
            conatins.SupportPrintFullColor = userModel.SupportPrintFullColor;
            conatins.SupportCopyBlackAndWhite = userModel.SupportCopyBlackAndWhite;
            conatins.SupportCopySingleColor = userModel.SupportCopySingleColor;
            conatins.SupportCopyFullColor = userModel.SupportCopyFullColor;
            conatins.SupportFaxTx = userModel.SupportFaxTx;
            conatins.SupportSend = userModel.SupportSend;
            conatins.SupportStoreInBox = userModel.SupportStoreInBox;
            conatins.SupportStoringInBoxCheckingwithJobBox = userModel.SupportStoringInBoxCheckingwithJobBox;
            conatins.SupportStoringInMemory = userModel.SupportStoringInMemory;
            // These three are presence tests on the model rather than copied flag values.
            conatins.SupportDuplex = userModel.SupportDuplex != null;
            conatins.SupportCombine = userModel.SupportCombine != null;
            conatins.SupportEcoPrint = userModel.SupportEcoPrint != null;

            // Each limit is the Length of the model's field description when there is one, else
            // the 16 default.
            conatins.LoginMaxLength = userModel.UserLogin != null ? userModel.UserLogin.Length : defaultMaxLength;
            conatins.UserNameMaxLength = userModel.UserName != null ? userModel.UserName.Length : defaultMaxLength;
            conatins.UserPassMaxLength = userModel.UserPassword != null ? userModel.UserPassword.Length : defaultMaxLength;
            conatins.SubnameMaxLength = defaultSubnameMaxLength;
            conatins.OAuth2UserNameMaxLength = userModel.OAuth2UserName != null ? userModel.OAuth2UserName.Length : defaultMaxLength;
            conatins.OAuth2PasswordMaxLength = userModel.OAuth2Password != null ? userModel.OAuth2Password.Length : defaultMaxLength;

            conatins.SupportPowerUserPaperSetting = userModel.SupportPowerUserPaperSetting;
            conatins.SupportPowerUserAddressBook = userModel.SupportPowerUserAddressBook;
            conatins.SupportPowerUserAuthJobAccDocBox = userModel.SupportPowerUserAuthJobAccDocBox;
            conatins.SupportPowerUserNetworkSetting = userModel.SupportPowerUserNetworkSetting;
            conatins.SupportPowerUserBasicSetting = userModel.SupportPowerUserBasicSetting;
            conatins.SupportPowerUserAdvanceSetting = userModel.SupportPowerUserAdvanceSetting;

            // UserEmail.Length is read only after the support check; otherwise UserEmailMaxLength
            // is left as it was.
            if (userModel.IsEmailSupported())
            {
                conatins.IsEmailSupported = true;
                conatins.UserEmailMaxLength = userModel.UserEmail.Length;
            }
            conatins.IsDeleteDefaultAdminAllowed = userModel.IsDeleteDefaultAdmin;
            // Uses the same null test as UserNameMaxLength, so a missing user name description
            // yields false here together with a maximum length of 16.
            conatins.IsUserNameSupported = userModel.UserName != null;
            conatins.IsSupportPersonalizationForNetworkUserOnly = userModel.SupportPersonalizationForNetworkUserOnly;

            return conatins;
        }

        /// <summary>
        /// Get constraints for simple logins
        /// </summary>
        /// <param name="userModel">User model, that describes all constraints</param>
        /// <returns>Simple login constraints</returns>
        public static DeviceSipleLoginKeyConstraints GetSimpleLoginKeys(UserModel userModel)
        {
            // A null result stands for no simple login support, so callers must check for it
            // before using the constraints.
            if (!userModel.IsSimpleLoginsSupported())
            {
                return null;
            }

            // The ?. and ?? pair gives the same 16 fallback as GetDefault when a simple login
            // field description is missing.
            return new DeviceSipleLoginKeyConstraints
            {
                MaxKeys = userModel.MaxSipleLogins,
                NameMaxLength = userModel.SimpleLoginName?.Length ?? defaultMaxLength,
                UserNameMaxLength = userModel.SimpleLoginUserName?.Length ?? defaultMaxLength,
                PasswordMaxLength = userModel.SimpleLoginPassword?.Length ?? defaultMaxLength,
                SupportIconSet2 = userModel.SupportSimpleLoginIconSet2,
            };
        }
    }
}
