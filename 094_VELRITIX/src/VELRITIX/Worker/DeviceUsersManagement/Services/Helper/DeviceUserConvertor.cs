/*
 * Maps user records between the device-side model (UserValueFull / UserValue) and the UI-side
 * model (NewDeviceUser / EditDeviceUser / DeviceUser). Both directions copy fields one by one.
 * They apply rules that depend on what the device's UserModel reports: whether administrator
 * authority, language or system-user defaults, an address book mapper, or default applications are
 * present. Password fields go through the shared encryptor on the way to the UI and through the
 * shared decryptor on the way back. Default-screen values are translated by
 * UserDefaultOperationConvertor, and UpdateDefaultApplication resolves the default application's
 * number into a name.
 */
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Helper
{
    internal static class DeviceUserConvertor
    {
        /// <summary>
        /// Marker values for the language and system-user default settings; only these two values
        /// are acted on when converting back to the device.
        /// </summary>
        private const string SYSTEM = "SYSTEM";
        private const string USER = "USER";
        /// <summary>
        /// Two static helpers shared by every call: the one built with false is used only for
        /// Unprotect, the one built with true only for Protect.
        /// </summary>
        private static EncryptionDesHelper decryptor = new EncryptionDesHelper(false);
        private static EncryptionDesHelper encryptor = new EncryptionDesHelper(true);

        /// <summary>
        /// Produces one UI user for each device user, in the same order. The device model decides
        /// which optional features are filled in or offered as editable.
        /// </summary>
        internal static List<NewDeviceUser> ToUiModel(UserListValue users, UserModel userModel, bool isIdCardActivated, ILogger log)
        {
            List<NewDeviceUser> result = new List<NewDeviceUser>();
            foreach (UserValueFull userFull in users.Users)
            {
                NewDeviceUser newElement = new NewDeviceUser();

                newElement.UserLogin = userFull.UserLogin;
                newElement.UserName = userFull.UserName;
                // Passwords leave the device model only after going through encryptor.Protect;
                // ToDeviceModelOneUser reverses this with decryptor.Unprotect.
                newElement.UserPassword = encryptor.Protect(userFull.UserPassword, true);
                newElement.UserNameKana = userFull.UserNameKana;
                newElement.UserEmail = userFull.UserEmail;
                newElement.UserDomainName = userFull.UserDomainName;
                newElement.UserAuthType = userFull.UserAuthType;
                newElement.UserGroupId = userFull.UserGroupId;
                newElement.IsLDAPEnabled = userFull.IsLDAPEnabled;
                newElement.CloudUserName = userFull.CloudUserName;
                newElement.OAuth2UserName = userFull.OAuth2UserName;
                newElement.OAuth2Password = encryptor.Protect(userFull.OAuth2Password, true);
                newElement.UserAccountId = userFull.UserAccountId;
                newElement.UserAccountCode = userFull.UserAccountCode;

                // When the model reports administrator authority, the user's authority value 1
                // means administrator access, and the default admin's flag is locked. When it does
                // not, access is shown as granted and cannot be edited.
                if (userModel.UserAuthority != null)
                {
                    newElement.AllowAdministratorAccess = userFull.UserAuthority == 1;
                    newElement.IsAllowAdministratorAccessEnabled = !userFull.IsDefaultAdmin;
                }
                else
                {
                    newElement.AllowAdministratorAccess = true;
                    newElement.IsAllowAdministratorAccessEnabled = false;
                }
                newElement.UserLanguage = userFull.UserLanguage;
                newElement.UserKeyboardLanguage = userFull.UserKeyboardLanguage;
                newElement.DefaultScreen = userFull.UserDefaultOperation;
                newElement.DefaultScreenForSendFax = userFull.UserSendDefaultOperation;
                newElement.DefaultAddressBook = userFull.UserDefaultAddressBook;
                // The same device operation feeds both DefaultScreen (raw) and the
                // favorites/application screen (translated). For example, "Program" gives
                // "Favorites", and any value the translator does not know gives null.
                newElement.DefaultScreenForFavoritesApplication = UserDefaultOperationConvertor.ToUiModel(userFull.UserDefaultOperation);


                // Must run after the fields above, because it reads the raw default operation to
                // decide whether a default application applies.
                UpdateDefaultApplication(newElement, userFull, userModel);


                // An empty setting leaves the UI field at its default; any other value, null
                // included, is copied across.
                if (userFull.UserDefaultLanguageSetting != string.Empty)
                {
                    newElement.UserDefaultLanguageSetting = userFull.UserDefaultLanguageSetting;
                }

                if (userFull.UserDefaultSystemUserSetting != string.Empty)
                {
                    newElement.UserDefaultSystemUserSetting = userFull.UserDefaultSystemUserSetting;
                }

                newElement.IsIdCardActivated = isIdCardActivated;
                newElement.IdCardInformation = userFull.UserIdCardInformation;

                newElement.RestrPrintBlackAndWhite = userFull.RestrPrintBlackAndWhite;
                newElement.RestrPrintFullColor = userFull.RestrPrintFullColor;
                newElement.RestrCopyBlackAndWhite = userFull.RestrCopyBlackAndWhite;
                newElement.RestrCopySingleColor = userFull.RestrCopySingleColor;
                newElement.RestrCopyFullColor = userFull.RestrCopyFullColor;
                newElement.RestrFaxTX = userFull.RestrFaxTX;
                newElement.RestrSend = userFull.RestrSend;
                newElement.RestrStoreInBox = userFull.RestrStoreInBox;
                newElement.RestrStoringInMemory = userFull.RestrStoringInMemory;
                newElement.RestrDuplex = userFull.RestrDuplex.ToDuplexRestrictionEnum();
                newElement.RestrCombine = userFull.RestrCombine.ToCombineRestrictionEnum();
                newElement.RestrEcoPrint = userFull.RestrEcoPrint.ToEcoPrintRestrictionEnum();
                newElement.IsDefaultAdmin = userFull.IsDefaultAdmin;
                newElement.IsDefaultDeviceAdmin = userFull.IdDefaultDeviceAdmin;

                
                newElement.PwrUserPaperSetting = userFull.RestrPowerUserPaperSetting;
                newElement.PwrUserAddressBook = userFull.RestrPowerUserAddressBook;
                newElement.PwrUserAuthJobAccInfo = userFull.RestrPowerUserAuthJobAccDocBox;
                newElement.PwrUserNetworkSetting = userFull.RestrPowerUserNetworkSetting;
                newElement.PwrUserBasicSetting = userFull.RestrPowerUserBasicSetting;
                newElement.PwrUserAdvancedSetting = userFull.RestrPowerUserAdvanceSetting;

                result.Add(newElement);
            }

            return result;
        }

        /// <summary>
        /// Converts a batch, using one password-changed flag for every user and carrying each
        /// user's new login across.
        /// </summary>
        internal static List<UserValue> ToDeviceModel(List<EditDeviceUser> users, UserModel userModel, bool isPasswordWasChanged = false)
        {
            List<UserValue> result = new List<UserValue>();
            foreach (EditDeviceUser user in users)
            {

                var converted = ToDeviceModelOneUser(user, userModel, isPasswordWasChanged);
                converted.UserNewLogin = user.UserNewLogin;
                result.Add(converted);
            }

            return result;
        }

        /// <summary>
        /// Single-user edit path: the password-changed flag comes from the user's own
        /// IsChangePassword instead of from a caller argument.
        /// </summary>
        internal static UserValue ToDeviceModelEditUser(EditDeviceUser user, UserModel userModel)
        {
            var converted = ToDeviceModelOneUser(user, userModel, user.IsChangePassword);
            converted.UserNewLogin = user.UserNewLogin;
            return converted;
        }


        /// <summary>
        /// Shared core of both device-bound conversions. Fields the device model lacks are either
        /// left unset or overridden below.
        /// </summary>
        private static UserValue ToDeviceModelOneUser(DeviceUser user, UserModel userModel, bool isPasswordWasChanged)
        {
            UserValue converted = new UserValue();

            converted.UserLogin = user.UserLogin;
            converted.UserName = user.UserName;
            converted.UserNameKana = user.UserNameKana;
            converted.UserPassword = decryptor.Unprotect(user.UserPassword);
            converted.IsChangePassword = isPasswordWasChanged;
            converted.UserEmail = user.UserEmail;
            converted.UserDomainName = user.UserDomainName;
            converted.UserAuthType = user.UserAuthType;
            converted.UserGroupId = user.UserGroupId;
            converted.IsLDAPEnabled = user.IsLDAPEnabled;
            converted.CloudUserName = user.CloudUserName;
            converted.OAuth2UserName = user.OAuth2UserName;
            converted.OAuth2Password = decryptor.Unprotect(user.OAuth2Password);
            converted.UserAccountCode = user.UserAccountCode;
            converted.UserAccountId = user.UserAccountId;
            // Any value other than false yields authority 1, matching the reading in ToUiModel
            // where 1 means administrator access.
            converted.UserAuthority = (user.AllowAdministratorAccess != false) ? 1 : 0;
            converted.UserLanguage = user.UserLanguage;
            converted.UserKeyboardLanguage = user.UserKeyboardLanguage;

            // Set here first; a SYSTEM system-user setting below may replace it with an empty
            // string.
            converted.UserDefaultOperation = UserDefaultOperationConvertor.ToDeviceModel(user.DefaultScreen, user.DefaultScreenForFavoritesApplication, userModel.UserFavApplDefaultOperation);
            

            converted.UserSendDefaultOperation = user.DefaultScreenForSendFax;



            // Only applied when the model has this setting. SYSTEM blanks the user's language,
            // USER keeps it, and any other value leaves the setting unset on the device record.
            if (userModel.UserDefaultLanguageSetting != null)
            {
                if (user.UserDefaultLanguageSetting == SYSTEM)
                {
                    converted.UserLanguage = "";
                    converted.UserDefaultLanguageSetting = SYSTEM;
                }
                else if (user.UserDefaultLanguageSetting == USER)
                {
                    converted.UserDefaultLanguageSetting = USER;
                }
            }
            
            // Same pattern for the default operation: SYSTEM clears the operation chosen above,
            // and USER keeps it.
            if (userModel.UserDefaultSystemUserSetting != null)
            {
                if (user.UserDefaultSystemUserSetting == SYSTEM)
                {
                    converted.UserDefaultOperation = "";
                    converted.UserDefaultSystemUserSetting = SYSTEM;
                }
                else if (user.UserDefaultSystemUserSetting == USER)
                {
                    converted.UserDefaultSystemUserSetting = USER;
                }
            }

            // The mapper's standard name is preferred. If there is none, the UI value is kept only
            // when the mapper recognises it as an original name. Otherwise the result is null, and
            // it is also null when the model has no mapper.
            if (userModel.AddressBookMapper != null)
            {
                converted.UserDefaultAddressBook = userModel.AddressBookMapper.ConvertToStandardName(user.DefaultAddressBook) != null ?
                    userModel.AddressBookMapper.ConvertToStandardName(user.DefaultAddressBook) :
                        (userModel.AddressBookMapper.ConvertToOriginalName(user.DefaultAddressBook) != null ? user.DefaultAddressBook : null);
            } else
            {
                converted.UserDefaultAddressBook = null;
            }

            converted.UserDefaultApplication = user.DefaultApplication;
            converted.UserIdCardInformation = user.IdCardInformation;

            converted.RestrPrintBlackAndWhite = user.RestrPrintBlackAndWhite;
            converted.RestrPrintFullColor = user.RestrPrintFullColor;
            converted.RestrCopyBlackAndWhite = user.RestrCopyBlackAndWhite;
            converted.RestrCopySingleColor = user.RestrCopySingleColor;
            converted.RestrCopyFullColor = user.RestrCopyFullColor;
            converted.RestrFaxTX = user.RestrFaxTX;
            converted.RestrSend = user.RestrSend;
            converted.RestrStoreInBox = user.RestrStoreInBox;
            converted.RestrStoringInMemory = user.RestrStoringInMemory;
            converted.RestrDuplex = user.RestrDuplex.ToKnvString();
            converted.RestrCombine = user.RestrCombine.ToKnvString();
            converted.RestrEcoPrint = user.RestrEcoPrint.ToKnvString();
            converted.IsDefaultAdmin = user.IsDefaultAdmin;


            converted.RestrPowerUserPaperSetting = user.PwrUserPaperSetting;
            converted.RestrPowerUserAddressBook = user.PwrUserAddressBook;
            converted.RestrPowerUserAuthJobAccDocBox = user.PwrUserAuthJobAccInfo;
            converted.RestrPowerUserNetworkSetting = user.PwrUserNetworkSetting;
            converted.RestrPowerUserBasicSetting = user.PwrUserBasicSetting;
            converted.RestrPowerUserAdvanceSetting = user.PwrUserAdvancedSetting;

            return converted;
        }

        /// <summary>
        /// Decides whether a default application is shown for this user and looks up its display
        /// name.
        /// </summary>
        private static void UpdateDefaultApplication(DeviceUser convertedUser, UserValue user, UserModel userModel)
        {
            // Enabled only when the model supports a default application, the user's default
            // operation is the application constant, and the application list exists.
            convertedUser.IsDefaultApplicationEnabaled = userModel.UserDefaultApplication != null &&
                user.UserDefaultOperation == UserDefaultOperationConvertor.ConstApplication && userModel.AllApplications != null;

            if (!convertedUser.IsDefaultApplicationEnabaled)
                return;
            if ( userModel.UserDefaultApplication == null || 
                (userModel.AllApplications == null && userModel.AllApplicationsXML == null))
                return;

            // Finds the first application whose AppNumber equals the user's stored default
            // application and takes its AppName.
            convertedUser.DefaultApplication = userModel.AllApplications
                .Where(data => data.AppNumber.Equals(user.UserDefaultApplication))
                .Select(data => data.AppName)
                .FirstOrDefault();

            // A number with no matching application leaves no name, so the option is switched back
            // off instead of showing an empty choice.
            if (string.IsNullOrEmpty(convertedUser.DefaultApplication))
            {
                convertedUser.IsDefaultApplicationEnabaled = false;
            }
        }
    }
}
