/*
 * Holds the state and helpers of BRAVALIAUserController: the SOAP service objects and their token
 * handling, conversion between UserValue objects and device USER_INFORMATION_ENTRY records, user
 * lookup, counting, batched add and delete, and simple-login conversions. InitService creates the
 * user-list service, plus the simple-login service when the model supports it, pointed at the
 * configured endpoint. Login puts one token from the login controller on both services, and Logout
 * releases it. The conversions read the capability flags set in the constructor together with the
 * string/enum dictionaries to decide which fields are written or read. _usersList and _tempUsers
 * are per-instance caches that the listing methods refill and the add, update and id-lookup paths
 * consume.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using LoginResultCodeType = VELRITIX.AccessDevice.DeviceController.LoginController.LoginResult.LoginResultCodeType;
using ACCESS_LEVEL_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.ACCESS_LEVEL_TYPE;
using JOB_AUTHORIZATION_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.JOB_AUTHORIZATION_ENTRY;
using POWER_USER_AUTHORITY_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.POWER_USER_AUTHORITY_ENTRY;
using UserEntry = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.USER_INFORMATION_ENTRY;
using SimpleLoginEntry = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.SIMPLE_LOGIN_INFORMATION_ENTRY;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.RESULT_CODE_TYPE;
using PERMIT_PROHIBIT_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.PERMIT_PROHIBIT_TYPE;
using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.ON_OFF_TYPE;
using AUTHENTICATION_MODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.AUTHENTICATION_MODE_TYPE;
using AuthenticationAuthorizationManagement = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using Microsoft.Extensions.Logging;
using UserControllerInternal;

namespace VELRITIX.AccessDevice.UserController.BRAVALIAUserController
{
    /// <summary>
    /// Класс-контроллер (обработчик) выполнения задач с пользователями посредством KMWSD-протокола.
    /// </summary>
    public partial class BRAVALIAUserController : UserController
    {
        /// <summary>
        /// Static and lazy: the logger is resolved from the IoC container on first use and shared
        /// by every instance.
        /// </summary>
        private static readonly Lazy<ILogger<BRAVALIAUserController>> Logger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<BRAVALIAUserController>>();
        #region Handler

        /// <summary>
        /// Сервис работы с пользователями.
        /// </summary>
        private IUserListService _service;

        /// <summary>
        /// Кэш пользователей.
        /// </summary>
        private UserEntry[] _usersList;

        /// <summary>
        /// Параметры работы KMWSD-адаптера.
        /// </summary>
        private readonly SoapParams _soapParams;

        /// <summary>
        /// Число выбираемых за одну транзакцию пользователей.
        /// </summary>
        private const int _cMaxUsersInOneTransaction = 50;

        /// <summary>
        /// Значение приложения по умолчанию, означающее его отсутствие.
        /// </summary>
        private const string _cRedundantDefaultScreenApplication = "None";

        /// <summary>
        /// Список пользователей.
        /// </summary>
        private List<UserEntry> _tempUsers;

        /// <summary>
        /// Если true, то надо прервать выполнение текущей операции.
        /// </summary>
        private bool _disableConnection;

        /// <summary>
        /// Сервис работы с простыми входами.
        /// </summary>
        private IAuthenticationAuthorizationSettingService _simpleLoginsService;

        /// <summary>
        /// Число элементов в одном пакете для простых входов.
        /// </summary>
        private const int _cMaxsimpleLoginsNumInOneTransaction = 20;

        /// <summary>
        /// Reads the device properties in the constructor.
        /// </summary>
        private readonly IDeviceController _deviceController;

        /// <summary>
        /// Issues and releases the tokens used by Login and Logout; assigned in the constructor.
        /// </summary>
        private ILoginController _loginController;

        /// <summary>
        /// FAX-box установлен?
        /// </summary>
        private readonly bool isFaxBoardInstalled = false;

        /// <summary>
        /// Экснтернал-энддресс установлен?
        /// </summary>
        private readonly bool isExtAddress = false;

        /// <summary>
        /// ID-card включен?
        /// </summary>
        private readonly bool isIdCardActivated;

        /// <summary>
        /// Assigned in the constructor only when the language step ran.
        /// </summary>
        private readonly List<string> _allLanguages;

        /// <summary>
        /// Trimmed in the constructor from the model's list; IsCrrectDefaultOperation reads it
        /// through AllOperations.
        /// </summary>
        private readonly List<string> _allOperations;

        /// <summary>
        /// Keeps the initializer value true for creator calls; otherwise the constructor replaces
        /// it with the device's hard disk property.
        /// </summary>
        private readonly bool SupportHardDisks = true;

        /// <summary>
        /// Выполняет инициализацию <see cref="BRAVALIAUserController"/>.
        /// </summary>
        private void InitService()
        {
            // Creates a new service object on each call, so a token set earlier is not carried
            // over.
            _service = new UserListService();

            // The generated proxy URL starts with a fixed local endpoint, and that prefix is
            // replaced with the configured Uri. If the prefix is absent, string.Replace leaves the
            // URL unchanged.
            _service.Url = _service.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);

            _service.Timeout = _soapParams.SoapTimeout;

            // When the model does not support simple logins the service stays null, and Login and
            // Logout skip it.
            if (userModel.IsSimpleLoginsSupported())
            {
                _simpleLoginsService = new AuthenticationAuthorizationSettingService();

                _simpleLoginsService.Url = _simpleLoginsService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);

                _simpleLoginsService.Timeout = _soapParams.SoapTimeout;
            }

            // Throws when authentication fails, so construction fails as well.
            Login();
        }

        /// <summary>
        /// Аутентифицируется.
        /// </summary>
        private void Login()
        {
            // Rejects use before InitService or after ReleaseService.
            if (_service == null)
            {
                Logger.Value.LogError("BRAVALIAUserController.Login(): service = null");
                throw new UserAuthenticationException(OperationStatusInfo.UnknownError);
            }

            // Login device
            try
            {
                LoginResult loginResult = _loginController.Login(true);
                if (loginResult.ResultCode == LoginResultCodeType.Success)
                {
                    // One token serves both services.
                    _service.UserToken = loginResult.UserToken;
                }
                else
                {
                    Logger.Value.LogError(
                        "BRAVALIAUserController.Login(): loginResponse.result = {0}", loginResult.ResultCode);
                    // Thrown inside the try, so the catch below replaces it with
                    // AuthenticationFailed after clearing the tokens.
                    throw new UserAuthenticationException(OperationStatusInfo.AuthenticationFailed);
                }

                if (_simpleLoginsService != null)
                {
                    _simpleLoginsService.UserToken = loginResult.UserToken;
                }
            }
            catch (Exception e)
            {
                // A failed login leaves no old token behind.
                _service.UserToken = null;
                if (_simpleLoginsService != null)
                {
                    _simpleLoginsService.UserToken = null;
                }

                Logger.Value.LogError("BRAVALIAUserController.Login(): Exception caught: {0}", e);
                if (e is WebException)
                {
                    // Timeouts and connection failures become SoapTimeout; every other error
                    // becomes AuthenticationFailed.
                    if (((WebException) e).Status == WebExceptionStatus.Timeout ||
                        ((WebException) e).Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new UserAuthenticationException(OperationStatusInfo.SoapTimeout);
                    }
                }

                throw new UserAuthenticationException(OperationStatusInfo.AuthenticationFailed);
            }
        }

        /// <summary>
        /// Выполняет деинициализацию <see cref="BRAVALIAUserController"/>.
        /// </summary>
        private void Logout()
        {
            if (_service == null)
            {
                // Nothing to release before InitService.
                return;
            }

            try
            {
                // The device logout is attempted only when a token is held, and its errors are
                // ignored.
                if (_service.UserToken != null)
                {
                    _loginController.Logout(_service.UserToken);
                }
            }
            catch (Exception)
            {

            }

            // The tokens are cleared whether or not the device logout worked, so a second call
            // skips the device.
            _service.UserToken = null;
            if (_simpleLoginsService != null)
            {
                _simpleLoginsService.UserToken = null;
            }
        }

        /// <summary>
        /// Освобождение контроллера.
        /// </summary>
        private void ReleaseService()
        {
            // Logs out first, while the service still holds its token.
            Logout();
            _service = null;
            _simpleLoginsService = null;
        }

        #endregion

        #region User Values & Entries

        /// <summary>
        /// Выполняет преобразование поля с учетом типа: 
        /// если поле null или пустая строка, то вернется тип по-умолчанию.
        /// </summary>
        /// <param name="temp">Поле um-типа.</param>
        /// <returns>Тип.</returns>
        private UserEntry UserValueToUserEntry(UserValue temp)
        {
            // login_user_name becomes UserNewLogin when it is set, else UserLogin, which is how
            // EditUser renames. A password is written only when IsChangePassword is true, and
            // EditUser fills it otherwise.
            UserEntry result = new UserEntry();

            // User properties

            #region User properties

            // Email

            result.email_address = temp.UserEmail;

            // Login

            result.login_user_name = string.IsNullOrEmpty(temp.UserNewLogin)
                                     ? temp.UserLogin
                                     : temp.UserNewLogin;

            // Name

            result.user_name = temp.UserName;

            // Name in kana

            result.furigana = temp.UserNameKana;

            // Password

            if (temp.IsChangePassword)
            {
                result.login_user_password = temp.UserPassword;
            }

            // Account

            if (userModel.IsAccountCodeSupported())
            {
                try
                {
                    // An empty value or "Other" is sent as "OTHER"; any other code, for example
                    // "1234", is sent as is.
                    if (!string.IsNullOrEmpty(temp.UserAccountId) && !temp.UserAccountId.Equals("Other"))
                    {
                        result.account_code = temp.UserAccountId;
                    }
                    else
                    {
                        result.account_code = "OTHER";
                    }
                }
                catch
                {
                    result.account_code = "OTHER";
                }
            }

            // Access level

            result.access_levelSpecified = true;

            // 0 gives general; any other value, such as the 1 set for the logged-in account, gives
            // administrator.
            result.access_level = (temp.UserAuthority == 0)
                ? ACCESS_LEVEL_TYPE.general
                : ACCESS_LEVEL_TYPE.administrator;

            // Cloud

            if (userModel.CloudUserName != null && temp.CloudUserName != null)
            {
                // Written only when both the model and the user carry a cloud name.
                result.cloud_user_information = new CLOUD_USER_INFORMATION_ENTRY();
                result.cloud_user_information.cloud_user_name = temp.CloudUserName;
            }

            // OAuth2

            if (userModel.OAuth2UserName != null && userModel.OAuth2Password != null)
            {
                // The personalize node is created on demand here and in the sections below, which
                // reuse it.
                if (result.personalize == null)
                {
                    result.personalize = new PERSONALIZE_INFORMATION_ENTRY();
                }

                if (result.personalize.exchange_online_information == null)
                {
                    result.personalize.exchange_online_information = new EXCHANGE_ONLINE_INFORMATION_ENTRY();
                }

                if (result.personalize.exchange_online_information.proxy_authentication_setting == null)
                {
                    result.personalize.exchange_online_information.proxy_authentication_setting =
                        new PROXY_AUTHENTICATION_SETTING_ENTRY();
                }

                result.personalize.exchange_online_information.proxy_authentication_setting.user_name =
                    temp.OAuth2UserName;
                result.personalize.exchange_online_information.proxy_authentication_setting.password =
                    temp.OAuth2Password;
            }

            #endregion

            // Ограничения

            #region Restrictions

            if (userModel.IsJobAuthorizationSettingsSupported())
            {
                // Each restriction is written only when the model supports it, together with its
                // Specified flag so that the XML serializer includes the field.
                JOB_AUTHORIZATION_ENTRY rest = new JOB_AUTHORIZATION_ENTRY();
                result.job_authorization = rest;

                if (userModel.SupportPrintBlackAndWhite)
                {
                    // true means permit, false prohibit.
                    rest.print_restriction_black_and_white = GetPermitProhibit(temp.RestrPrintBlackAndWhite);
                    rest.print_restriction_black_and_whiteSpecified = true;
                }

                if (userModel.SupportPrintFullColor)
                {
                    rest.print_restriction_full_color = GetPermitProhibit(temp.RestrPrintFullColor);
                    rest.print_restriction_full_colorSpecified = true;
                }

                if (userModel.SupportCopyBlackAndWhite)
                {
                    rest.copy_restriction_black_and_white = GetPermitProhibit(temp.RestrCopyBlackAndWhite);
                    rest.copy_restriction_black_and_whiteSpecified = true;
                }

                if (userModel.SupportCopySingleColor)
                {
                    rest.copy_restriction_single_color = GetPermitProhibit(temp.RestrCopySingleColor);
                    rest.copy_restriction_single_colorSpecified = true;
                }

                if (userModel.SupportCopyFullColor)
                {
                    rest.copy_restriction_full_color = GetPermitProhibit(temp.RestrCopyFullColor);
                    rest.copy_restriction_full_colorSpecified = true;
                }

                if (userModel.SupportFaxTx && IsFaxBoardInstalled)
                {
                    // FAX send also needs the fax board detected in the constructor.
                    rest.fax_send_restriction = GetPermitProhibit(temp.RestrFaxTX);
                    rest.fax_send_restrictionSpecified = true;
                }

                if (userModel.SupportSend)
                {
                    rest.send_restriction = GetPermitProhibit(temp.RestrSend);
                    rest.send_restrictionSpecified = true;
                }

                if (userModel.SupportStoreInBox)
                {
                    rest.storing_restriction_in_box = GetPermitProhibit(temp.RestrStoreInBox);
                    rest.storing_restriction_in_boxSpecified = true;
                }

                if (userModel.SupportStoringInMemory)
                {
                    rest.storing_restriction_in_memory = GetPermitProhibit(temp.RestrStoringInMemory);
                    rest.storing_restriction_in_memorySpecified = true;
                }

                if (userModel.SupportDuplex != null || userModel.SupportDuplex != null)
                {
                    if (!string.IsNullOrEmpty(temp.RestrDuplex))
                    {
                        // Indexer lookup: strings other than "Off" and "Permit 2-sided only" throw
                        // KeyNotFoundException.
                        rest.copy_print_duplex = fd[temp.RestrDuplex];
                        rest.copy_print_duplexSpecified = true;
                    }
                }

                if (userModel.SupportCombine != null || userModel.SupportCombine != null)
                {
                    if (!string.IsNullOrEmpty(temp.RestrCombine))
                    {
                        // The keys are "Off", "Permit 2 in 1 and 4 in 1 only" and "Permit 4 in 1
                        // only".
                        rest.copy_print_combine = ff[temp.RestrCombine];
                        rest.copy_print_combineSpecified = true;
                    }
                }

                if (userModel.SupportEcoPrint != null || userModel.SupportEcoPrint != null)
                {
                    if (!string.IsNullOrEmpty(temp.RestrEcoPrint))
                    {
                        // The keys are "Off" and "Permit EcoPrint only".
                        rest.copy_print_ecoprint = fh[temp.RestrEcoPrint];
                        rest.copy_print_ecoprintSpecified = true;
                    }
                }
            }

            #endregion

            // ID Card

            if (userModel.UserIdCardInformation != null && temp.UserIdCardInformation != null && IsIdCardActivated)
            {
                // Needs the model field, a card value and the ID card flag from the constructor.
                result.ic_card_information = new IC_CARD_INFORMATION_ENTRY();
                result.ic_card_information.unique_id = temp.UserIdCardInformation;
            }

            // Address book

            if (userModel.UserDefaultAddressBook != null && !string.IsNullOrEmpty(temp.UserDefaultAddressBook))
            {
                if (result.personalize == null)
                {
                    result.personalize = new PERSONALIZE_INFORMATION_ENTRY();
                }

                // Compared with the registered display strings, ordinally.
                if (temp.UserDefaultAddressBook.Equals(ey[DEFAULT_ADDRESS_BOOK_TYPE.Machine_address_book]))
                {
                    result.personalize.default_address_book =
                        DEFAULT_ADDRESS_BOOK_TYPE.Machine_address_book;
                    result.personalize.default_address_bookSpecified = true;
                }
                else if (temp.UserDefaultAddressBook.Equals(ey[DEFAULT_ADDRESS_BOOK_TYPE.Departmental_address_book]))
                {
                    result.personalize.default_address_book =
                        DEFAULT_ADDRESS_BOOK_TYPE.Departmental_address_book;
                    result.personalize.default_address_bookSpecified = true;
                }
                else
                {
                    // Any other string is an external book. With an external address book detected
                    // and a send default of "Address Book", the main book is Machine; otherwise it
                    // is External.
                    if (isExtAddress && temp.UserSendDefaultOperation == "Address Book")
                    {
                        result.personalize.default_address_book =
                            DEFAULT_ADDRESS_BOOK_TYPE.Machine_address_book;
                    }
                    else
                    {
                        result.personalize.default_address_book =
                            DEFAULT_ADDRESS_BOOK_TYPE.External_address_book;
                    }

                    result.personalize.default_external_address_book =
                        fb[temp.UserDefaultAddressBook];
                    result.personalize.default_address_bookSpecified = true;
                    result.personalize.default_external_address_bookSpecified = true;
                }
            }

            // Personalization

            if (userModel.UserLanguage != null || userModel.UserDefaultOperation != null)
            {
                if (result.personalize == null)
                {
                    result.personalize = new PERSONALIZE_INFORMATION_ENTRY();
                }

                if (userModel.UserLanguage != null && !string.IsNullOrEmpty(temp.UserLanguage))
                {
                    result.personalize.display_language = fl[temp.UserLanguage];
                    // When personalization is limited to network users and this user is local
                    // (empty or "Local" auth type), the value is set but its Specified flag stays
                    // false, so it is not sent.
                    if (userModel.SupportPersonalizationForNetworkUserOnly && (string.IsNullOrEmpty(temp.UserAuthType) || temp.UserAuthType.Equals("Local")))
                    {
                        result.personalize.display_languageSpecified = false;
                    }
                    else
                    {
                        result.personalize.display_languageSpecified = true;
                    }
                }

                if (userModel.UserKeyboardLanguageSetting != null && !string.IsNullOrEmpty(temp.UserKeyboardLanguage))
                {
                    // Indexed through fp, so only the registered keyboard strings convert.
                    result.personalize.default_keyboard_display_setting = fp[temp.UserKeyboardLanguage];
                    result.personalize.default_keyboard_display_settingSpecified = true;
                }

                // The default screen is written only if the model's AllOperations contains it, and
                // ex must also have a key for that name.
                if (userModel.UserDefaultOperation != null && !string.IsNullOrEmpty(temp.UserDefaultOperation) && userModel.AllOperations.Contains(temp.UserDefaultOperation))
                {
                    result.personalize.default_screen = ex[temp.UserDefaultOperation];
                    if (userModel.SupportPersonalizationForNetworkUserOnly && (string.IsNullOrEmpty(temp.UserAuthType) || temp.UserAuthType.Equals("Local")))
                    {
                        result.personalize.default_screenSpecified = false;
                    }
                    else
                    {
                        result.personalize.default_screenSpecified = true;
                    }
                }

                if (userModel.UserDefaultLanguageSetting != null && !string.IsNullOrEmpty(temp.UserDefaultLanguageSetting))
                {
                    // This field and the system user setting below both use the SYSTEM/USER pair.
                    result.personalize.default_language_setting = fn[temp.UserDefaultLanguageSetting];
                    result.personalize.default_language_settingSpecified = true;
                }

                if (userModel.UserDefaultSystemUserSetting != null && !string.IsNullOrEmpty(temp.UserDefaultSystemUserSetting))
                {
                    result.personalize.default_system_user_setting = fn[temp.UserDefaultSystemUserSetting];
                    result.personalize.default_system_user_settingSpecified = true;
                }

                if (userModel.UserSendDefaultOperation != null && !string.IsNullOrEmpty(temp.UserSendDefaultOperation))
                {
                    // "Ext Address Book" is kept only when an external address book is detected
                    // and the model supports it; detected but unsupported falls back to "Address
                    // Book". In any other case the string is looked up as given.
                    if (isExtAddress && temp.UserSendDefaultOperation == "Ext Address Book" && userModel.SupportExternalAddressBook)
                    {
                        result.personalize.send_default_screen = fj["Ext Address Book"];
                    }
                    else if (isExtAddress && temp.UserSendDefaultOperation == "Ext Address Book")
                    {
                        result.personalize.send_default_screen = fj["Address Book"];
                    }
                    else
                    {
                        result.personalize.send_default_screen = fj[temp.UserSendDefaultOperation];
                    }

                    result.personalize.send_default_screenSpecified = true;
                }

                // Empty values and "None" are skipped.
                if (userModel.UserDefaultApplication != null && !string.IsNullOrEmpty(temp.UserDefaultApplication) && temp.UserDefaultApplication != "None" && userModel.AllApplications != null)
                {
                    // The name is written first and replaced by the app number when
                    // AllApplications has an app of that name. An unmatched name stays a name, and
                    // AddUsersToDevice later rejects it.
                    result.personalize.default_screen_application = temp.UserDefaultApplication;
                    foreach (ActivatedApplication app in userModel.AllApplications)
                    {
                        if (app.AppName.Equals(temp.UserDefaultApplication))
                        {
                            result.personalize.default_screen_application = app.AppNumber;
                            break;
                        }
                    }
                }
            }

            // Domain

            result.domain_name = temp.UserDomainName;

            // Group

            result.group_id = temp.UserGroupId;
            // group_id is marked specified on every call, even when no group was set.
            result.group_idSpecified = true;

            // LDAP

            result.ldap_full_name = temp.IsLDAPEnabled;
            result.ldap_fullnameSpecified = true;

            // Type

            if (string.IsNullOrEmpty(temp.UserAuthType) ||
                (temp.UserAuthType ==
                 UserValue.AUTHENTICATION_TYPE.Local.ToString()))
            {
                // An empty type or "Local" is a device user; anything else is a network user.
                result.authentication_information =
                    AUTHENTICATION_INFORMATION_TYPE.device;
            }
            else
            {
                result.authentication_information =
                    AUTHENTICATION_INFORMATION_TYPE.network;
            }

            result.authentication_informationSpecified = true;

            // Advanced Security for ZTrust

            if (userModel.IsPowerUserSettingsSupported())
            {
                // The six power user authorities follow the same pattern as the job restrictions.
                POWER_USER_AUTHORITY_ENTRY auth = new POWER_USER_AUTHORITY_ENTRY();
                result.power_user_authority = auth;

                if (userModel.SupportPowerUserPaperSetting)
                {
                    auth.power_user_authority_1 = GetPermitProhibit(temp.RestrPowerUserPaperSetting);
                    auth.power_user_authority_1Specified = true;
                }

                if (userModel.SupportPowerUserAddressBook)
                {
                    auth.power_user_authority_2 = GetPermitProhibit(temp.RestrPowerUserAddressBook);
                    auth.power_user_authority_2Specified = true;
                }

                if (userModel.SupportPowerUserAuthJobAccDocBox)
                {
                    auth.power_user_authority_3 = GetPermitProhibit(temp.RestrPowerUserAuthJobAccDocBox);
                    auth.power_user_authority_3Specified = true;
                }

                if (userModel.SupportPowerUserNetworkSetting)
                {
                    auth.power_user_authority_4 = GetPermitProhibit(temp.RestrPowerUserNetworkSetting);
                    auth.power_user_authority_4Specified = true;
                }

                if (userModel.SupportPowerUserBasicSetting)
                {
                    auth.power_user_authority_5 = GetPermitProhibit(temp.RestrPowerUserBasicSetting);
                    auth.power_user_authority_5Specified = true;
                }

                if (userModel.SupportPowerUserAdvanceSetting)
                {
                    auth.power_user_authority_6 = GetPermitProhibit(temp.RestrPowerUserAdvanceSetting);
                    auth.power_user_authority_6Specified = true;
                }
            }

            Logger.Value.LogDebug("BRAVALIAUserController.UserValueToUserEntry(): Finished. Returns {0} value",
                result != null ? "NOT <null>" : "<null>");
            return result;
        }

        /// <summary>
        /// Выполняет преобразование поля с учетом типа.
        /// </summary>
        /// <param name="temp">Поле soap-типа.</param>
        /// <returns>Поле um-типа.</returns>
        private UserValueFull UserEntryToUserValueNoResult(UserEntry temp)
        {
            // Null input is the only case that returns null.
            if (temp == null)
            {
                return null;
            }

            UserValueFull result = new UserValueFull();

            // User properties

            #region User properties

            // Email

            result.UserEmail = temp.email_address;

            // Login

            result.UserLogin = temp.login_user_name;

            // Name

            result.UserName = temp.user_name;

            // Name in kana

            result.UserNameKana = temp.furigana;

            // Password

            result.UserPassword = temp.login_user_password;

            // Domain, group, type, LDAP

            result.UserDomainName = temp.domain_name;
            result.UserGroupId = temp.group_id;
            // Enum.GetName maps by number, so AUTHENTICATION_INFORMATION_TYPE and
            // UserValue.AUTHENTICATION_TYPE have to share their numbering; a number without a name
            // gives null.
            result.UserAuthType = Enum.GetName(typeof(UserValue.AUTHENTICATION_TYPE), (int)temp.authentication_information);
            result.IsLDAPEnabled = temp.ldap_full_name;
            // The cloud name is copied here regardless of the model; the check further down writes
            // the same value when the model has the field.
            result.CloudUserName = temp.cloud_user_information != null && temp.cloud_user_information.cloud_user_name != null
                ? temp.cloud_user_information.cloud_user_name
                : null;

            // User account

            if (userModel.IsAccountCodeSupported() || userModel.IsAccountIdSupported())
            {
                // Only a code that parses as an int is kept, in its original text. Example: "0042"
                // stays "0042", while "OTHER" becomes "Other", the name GetAccountCodes appends.
                if (Int32.TryParse(temp.account_code, out int accountId))
                {
                    result.UserAccountCode = temp.account_code;
                }
                else
                {
                    result.UserAccountCode = "Other";
                }
            }

            // Access level

            if (temp.access_levelSpecified)
            {
                // Authority comes from user_type, not from access_level. User types other than
                // these three leave UserAuthority at its default.
                switch (temp.user_type)
                {
                    case USER_TYPE.plugin:
                        // Plugin users are flagged as default admin.
                        result.IsDefaultAdmin = true;
                        result.UserAuthority = 1;
                        break;
                    case USER_TYPE.administrator:
                        result.UserAuthority = 1;
                        result.IdDefaultDeviceAdmin = true;
                        break;
                    case USER_TYPE.client_setting:
                        result.UserAuthority = 1;
                        // A client_setting entry for the logged-in account is flagged as default
                        // admin.
                        if (result.UserLogin.Equals(currentLoginUser.UserLogin))
                        {
                            result.IsDefaultAdmin = true;
                        }

                        break;
                }
            }

            #endregion

            // Restrictions

            #region Restrictions

            if (userModel.IsJobAuthorizationSettingsSupported() && temp.job_authorization != null)
            {
                // Each flag is false when the model lacks the feature or the device left the field
                // unspecified; otherwise it is true for permit.
                result.RestrPrintBlackAndWhite =
                    (userModel.SupportPrintBlackAndWhite && temp.job_authorization.print_restriction_black_and_whiteSpecified) 
                        ? GetBool(temp.job_authorization.print_restriction_black_and_white) 
                        : false;
                result.RestrPrintFullColor =
                    (userModel.SupportPrintFullColor && temp.job_authorization.print_restriction_full_colorSpecified) 
                        ? GetBool(temp.job_authorization.print_restriction_full_color) 
                        : false;
                result.RestrCopyBlackAndWhite =
                    (userModel.SupportCopyBlackAndWhite && temp.job_authorization.copy_restriction_black_and_whiteSpecified) 
                        ? GetBool(temp.job_authorization.copy_restriction_black_and_white) 
                        : false;
                result.RestrCopySingleColor =
                    (userModel.SupportCopySingleColor && temp.job_authorization.copy_restriction_single_colorSpecified) 
                        ? GetBool(temp.job_authorization.copy_restriction_single_color) 
                        : false;
                result.RestrCopyFullColor =
                    (userModel.SupportCopyFullColor && temp.job_authorization.copy_restriction_full_colorSpecified) 
                        ? GetBool(temp.job_authorization.copy_restriction_full_color) 
                        : false;
                // FAX also needs the fax board flag.
                result.RestrFaxTX =
                    (userModel.SupportFaxTx && isFaxBoardInstalled && temp.job_authorization.fax_send_restrictionSpecified) 
                        ? GetBool(temp.job_authorization.fax_send_restriction) 
                        : false;
                result.RestrSend =
                    (userModel.SupportSend && temp.job_authorization.send_restrictionSpecified) 
                        ? GetBool(temp.job_authorization.send_restriction) : false;
                result.RestrStoreInBox =
                    (userModel.SupportStoreInBox && temp.job_authorization.storing_restriction_in_boxSpecified) 
                        ? GetBool(temp.job_authorization.storing_restriction_in_box) 
                        : false;
                result.RestrStoringInMemory =
                    (userModel.SupportStoringInMemory && temp.job_authorization.storing_restriction_in_memorySpecified) 
                        ? GetBool(temp.job_authorization.storing_restriction_in_memory) 
                        : false;
            }

            #endregion

            #region Advanced Security for ZTrust

            // The power user fields are read without checking their Specified flags.
            if (userModel.IsPowerUserSettingsSupported() && temp.power_user_authority != null)
            {
                result.RestrPowerUserPaperSetting = userModel.SupportPowerUserPaperSetting
                    ? GetBool(temp.power_user_authority.power_user_authority_1)
                    : false;
                result.RestrPowerUserAddressBook = userModel.SupportPowerUserAddressBook
                    ? GetBool(temp.power_user_authority.power_user_authority_2)
                    : false;
                result.RestrPowerUserAuthJobAccDocBox = userModel.SupportPowerUserAuthJobAccDocBox
                    ? GetBool(temp.power_user_authority.power_user_authority_3)
                    : false;
                result.RestrPowerUserNetworkSetting = userModel.SupportPowerUserNetworkSetting
                    ? GetBool(temp.power_user_authority.power_user_authority_4)
                    : false;
                result.RestrPowerUserBasicSetting = userModel.SupportPowerUserBasicSetting
                    ? GetBool(temp.power_user_authority.power_user_authority_5)
                    : false;
                result.RestrPowerUserAdvanceSetting = userModel.SupportPowerUserAdvanceSetting
                    ? GetBool(temp.power_user_authority.power_user_authority_6)
                    : false;
            }

            #endregion

            // Cloud

            if (userModel.CloudUserName != null && temp.cloud_user_information != null &&
                temp.cloud_user_information.cloud_user_name != null)
            {
                result.CloudUserName = temp.cloud_user_information.cloud_user_name;
            }

            // ID Card

            if (userModel.UserIdCardInformation != null && IsIdCardActivated &&
                temp.ic_card_information != null && temp.ic_card_information.unique_id != null)
            {
                // Needs the model field, the ID card flag and a card id on the entry.
                result.UserIdCardInformation = temp.ic_card_information.unique_id;
            }

            // OAuth 2

            if (userModel.OAuth2UserName != null && userModel.OAuth2Password != null && temp.personalize != null &&
                temp.personalize.exchange_online_information != null &&
                temp.personalize.exchange_online_information.proxy_authentication_setting != null)
            {
                result.OAuth2UserName =
                    temp.personalize.exchange_online_information.proxy_authentication_setting.user_name;
                result.OAuth2Password = temp.personalize.exchange_online_information.proxy_authentication_setting.password;
            }

            // Additional

            if (userModel.UserLanguage != null && temp.personalize != null && temp.personalize.display_languageSpecified)
            {
                // fk indexer: a language not registered in the static constructor throws
                // KeyNotFoundException.
                result.UserLanguage = fk[temp.personalize.display_language];
            }

            if (userModel.UserKeyboardLanguageSetting != null && temp.personalize != null && temp.personalize.default_keyboard_display_settingSpecified)
            {
                result.UserKeyboardLanguage = fo[temp.personalize.default_keyboard_display_setting];
            }

            if (userModel.UserDefaultOperation != null && temp.personalize != null && temp.personalize.default_screenSpecified)
            {
                // Same rule for default screens through ew.
                result.UserDefaultOperation = ew[temp.personalize.default_screen];
            }

            if (userModel.UserDefaultLanguageSetting != null && temp.personalize != null && temp.personalize.default_language_settingSpecified)
            {
                // The SYSTEM/USER pair serves both this field and the next one.
                result.UserDefaultLanguageSetting = fm[temp.personalize.default_language_setting];
            }

            if (userModel.UserDefaultSystemUserSetting != null && temp.personalize != null && temp.personalize.default_system_user_settingSpecified)
            {
                result.UserDefaultSystemUserSetting = fm[temp.personalize.default_system_user_setting];
            }

            if (userModel.UserDefaultApplication != null && temp.personalize != null)
            {
                if (temp.personalize.default_screen_application != null)
                {
                    result.UserDefaultApplication = temp.personalize.default_screen_application;
                }
                else
                {
                    // A missing application reads as "None", the value UserValueToUserEntry skips
                    // on write.
                    result.UserDefaultApplication = _cRedundantDefaultScreenApplication;
                }
            }

            if (userModel.UserDefaultAddressBook != null && temp.personalize != null)
            {
                if (temp.personalize.default_address_bookSpecified)
                {
                    // Without an external address book detected, the main book comes from ey. When
                    // an external book is specified it overrides this and also fills
                    // UserDefaultExternalAddressBook.
                    if (!isExtAddress)
                        result.UserDefaultAddressBook = ey[temp.personalize.default_address_book];

                    if (temp.personalize.default_external_address_bookSpecified)
                    {
                        // Example: default External_address_book with external book 3 gives
                        // "External address book 3" in both properties.
                        result.UserDefaultAddressBook =
                            result.UserDefaultExternalAddressBook =
                                fa[temp.personalize.default_external_address_book];
                    }
                }
                else if (userModel.SupportExternalAddressBook &&
                         temp.personalize.default_external_address_bookSpecified)
                {
                    // No main book but an external one, with model support, gives the external
                    // book.
                    result.UserDefaultAddressBook =
                        result.UserDefaultExternalAddressBook =
                            fa[temp.personalize.default_external_address_book];
                }
            }

            if (userModel.UserSendDefaultOperation != null && temp.personalize != null && temp.personalize.send_default_screenSpecified)
            {
                // The write path stores "Address Book" for "Ext Address Book" when the model lacks
                // support; reading back, Address_Book with an external book and the external
                // address book detected becomes "Ext Address Book".
                if (isExtAddress && temp.personalize.send_default_screen == SEND_DEFAULT_SCREEN_TYPE.Address_Book &&
                    temp.personalize.default_external_address_bookSpecified)
                {
                    result.UserSendDefaultOperation = fi[SEND_DEFAULT_SCREEN_TYPE.Ext_Address_Book];
                }
                else
                {
                    result.UserSendDefaultOperation = fi[temp.personalize.send_default_screen];
                }
            }

            if (userModel.SupportDuplex != null && temp.job_authorization != null && temp.job_authorization.copy_print_duplexSpecified)
            {
                // Read back through fc, fe and fg, which cover the values registered in the static
                // constructor.
                result.RestrDuplex = fc[temp.job_authorization.copy_print_duplex];
            }

            if (userModel.SupportCombine != null && temp.job_authorization != null && temp.job_authorization.copy_print_combineSpecified)
            {
                result.RestrCombine = fe[temp.job_authorization.copy_print_combine];
            }

            if (userModel.SupportEcoPrint != null && temp.job_authorization != null && temp.job_authorization.copy_print_ecoprintSpecified)
            {
                result.RestrEcoPrint = fg[temp.job_authorization.copy_print_ecoprint];
            }

            return result;
        }

        /// <summary>
        /// Возвращает пользователя по его параметрам.
        /// </summary>
        /// <param name="userLogin">Логин пользователя.</param>
        /// <param name="authenticationType">Тип аутентификации <see cref="UserValue.AUTHENTICATION_TYPE"/></param>
        /// <param name="domainName">Имя домена.</param>
        /// <exception cref="UserControllerException">Исключение связанное с работой контроллера.</exception>
        /// <returns>Пользователь.</returns>
        private UserEntry GetUserEntry(string userLogin, string authenticationType, string domainName)
        {
            Logger.Value.LogDebug("BRAVALIAUserController.GetUserEntry(): Started");
            Logger.Value.LogInformation(
                "BRAVALIAUserController.GetUserEntry(): User login = {0}, Authentication type = {1}, Domain name = {2}",
                userLogin, authenticationType, domainName);

            // A null domain becomes empty for the search.
            if (domainName == null)
            {
                domainName = "";
            }

            AUTHENTICATION_INFORMATION_TYPE authType = AUTHENTICATION_INFORMATION_TYPE.device;
            // An empty type or "Local" searches device users; anything else searches network
            // users.
            if (string.IsNullOrEmpty(authenticationType) ||
                (authenticationType == UserValue.AUTHENTICATION_TYPE.Local.ToString()))
            {
                authType = AUTHENTICATION_INFORMATION_TYPE.device;
            }
            else
            {
                authType = AUTHENTICATION_INFORMATION_TYPE.network;
            }

            var searchUserRequest = new search_user_information_by_login_user_nameRequest()
            {
                login_user_name = userLogin,
                auth_type = authType,
                domain_name = domainName
            };

            // Needs a logged-in _service; this method does not log in.
            var searchUserResponse = _service.search_user_information_by_login_user_name(searchUserRequest);
            if (searchUserResponse.result == RESULT_CODE_TYPE.OK && searchUserResponse.user_information != null)
            {
                Logger.Value.LogInformation(
                    "BRAVALIAUserController.GetUserEntry(): User found: User login = {0}, Authentication type = {1}, Domain name = {2}",
                    userLogin, authenticationType, domainName);

                return searchUserResponse.user_information;
            }

            Logger.Value.LogInformation(
                "BRAVALIAUserController.GetUserEntry(): User not found: User login = {0}, Authentication type = {1}, Domain name = {2}",
                userLogin, authenticationType, domainName);

            // Absence is reported by exception rather than null; callers treat UserNotFound as
            // "not registered".
            throw new UserOperatorException(OperationStatusInfo.UserNotFound);
        }

        #endregion

        #region Others

        /// <summary>
        /// Возвращает логин пользователя по его ид-фикатору из кэша.
        /// </summary>
        /// <param name="id">Ид-фикатор пользователя.</param>
        /// <returns>Логин пользователя или пустая строка.</returns>
        private string GetLoginUserNameByIdFromCache(int id)
        {
            Logger.Value.LogDebug("BRAVALIAUserController.GetLoginUserNameByIdFromCache(): Started");
            Logger.Value.LogInformation(
                "BRAVALIAUserController.GetLoginUserNameByIdFromCache(): looking for user with id = {0}", id);

            // Returns an empty string when _tempUsers is null or no entry has the id.
            string loginUserName = string.Empty;
            if (_tempUsers != null)
            {
                // Linear scan; the first match wins.
                foreach (UserEntry userEntry in _tempUsers)
                {
                    if (userEntry.id == id)
                    {
                        loginUserName = userEntry.login_user_name;
                        Logger.Value.LogInformation(
                            "BRAVALIAUserController.GetLoginUserNameByIdFromCache(): founded loginUserName = {0}",
                            loginUserName);
                        break;
                    }
                }
            }

            Logger.Value.LogDebug(
                "BRAVALIAUserController.GetLoginUserNameByIdFromCache(): Finished. Result = {0}", loginUserName);
            return loginUserName;
        }

        /// <summary>
        /// Возвращает пользователя по его ид-фикатору из кэша.
        /// </summary>
        /// <param name="id">Ид-фикатор пользователя.</param>
        /// <returns>Пользователь или null.</returns>
        private UserEntry GetUserEnrtyByIdFromCache(int id)
        {
            Logger.Value.LogDebug("BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Started");
            Logger.Value.LogInformation(
                "BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Looking for user with id = {0}", id);

            if (_tempUsers == null)
            {
                // Fills _tempUsers through GetUserList, which logs in and out on its own and may
                // throw.
                GetUserList();
            }

            foreach (UserEntry userEntry in _tempUsers)
            {
                if (userEntry.id == id)
                {
                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Founded loginUserName = {0}",
                        userEntry.login_user_name);
                    return userEntry;
                }
            }

            Logger.Value.LogDebug("BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Finished. Result = null");
            // Null when no cached entry has the id.
            return null;
        }

        /// <summary>
        /// Выполняет удаление пользователей по их ид-фикаторам.
        /// </summary>
        /// <param name="usersIDtoRemove">Ид-фикаторы пользователей.</param>
        /// <exception cref="UserControllerException">Исключение связанное с работой контроллера.</exception>
        private void RemoveUsersByIDs(List<int> usersIDtoRemove)
        {
            Logger.Value.LogDebug("BRAVALIAUserController.RemoveUsersByIDs(): Started");

            if (usersIDtoRemove.Count > 0)
            {
                List<int> idsToRemove = new List<int>();

                // Walks the list from its last element. Example: 120 ids are deleted as the last
                // 50, the 50 before them, then the first 20, each batch in reverse order.
                for (int i = usersIDtoRemove.Count; i > 0; i--)
                {
                    idsToRemove.Add(usersIDtoRemove[i - 1]);

                    // A batch is sent at 50 ids or when the first element has been added.
                    if (idsToRemove.Count == _cMaxUsersInOneTransaction || i == 1)
                    {
                        Logger.Value.LogDebug("BRAVALIAUserController.RemoveUsersByIDs(): Try remove found users");

                        delete_user_informationResponse deleteResponse =
                            _service.delete_user_information(idsToRemove.ToArray());
                        if (deleteResponse.result != RESULT_CODE_TYPE.OK)
                        {
                            Logger.Value.LogError(
                                "BRAVALIAUserController.RemoveUsersByIDs(): deleteResponse.result = {0}", deleteResponse.result);
                            // A failed batch stops the method; batches already deleted stay
                            // deleted.
                            throw new UserOperatorException(OperationStatusInfo.UnknownError);
                        }

                        idsToRemove = new List<int>();
                    }
                }
            }
            else
            {
                // An empty list makes no device call.
                Logger.Value.LogInformation(
                    "BRAVALIAUserController.RemoveUsersByIDs(): usersIDtoRemove.Count = 0");
            }
        }

        /// <summary>
        /// Выполняет получение списка пользователей.
        /// </summary>
        /// <returns>Список пользователей.</returns>
        internal UserListValue GetUserListNoResult()
        {
            // Collects non-administrator entries across pages; at the end they replace _usersList.
            List<UserEntry> usersListWOnull = new List<UserEntry>();
            Logger.Value.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Started");
            // _tempUsers receives every entry, administrators included.
            _tempUsers = new List<UserEntry>();
            try
            {
                UserListValue userList = new UserListValue();

                Logger.Value.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Get enumerationRequest");
                create_user_information_enumerationRequest enumerationRequest =
                    new create_user_information_enumerationRequest();
                enumerationRequest.number = _cMaxUsersInOneTransaction;
                create_user_information_enumerationResponse enumerationResponse =
                    _service.create_user_information_enumeration(enumerationRequest);
                if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    Logger.Value.LogError(
                        $"BRAVALIAUserController.GetUserListNoResult(): enumerationResponse.result = {enumerationResponse.result}");
                    throw new UserOperatorException(OperationStatusInfo.UnknownError);
                }

                Logger.Value.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Get getListResponse");
                while (true)
                {
                    // Action.
                    get_user_information_listRequest getListRequest = new get_user_information_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    get_user_information_listResponse getListResponse =
                        _service.get_user_information_list(getListRequest);
                    // NO_INFORMATION pages are skipped and requested again; the loop ends on END
                    // or an error.
                    if (getListResponse.result != RESULT_CODE_TYPE.NO_INFORMATION)
                    {
                        if (getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.END)
                        {
                            Logger.Value.LogError(
                                $"BRAVALIAUserController.GetUserListNoResult(): getListResponse.result = {getListResponse.result}");
                            throw new UserOperatorException(OperationStatusInfo.UnknownError);
                        }

                        // Holds the current page until the final assignment below.
                        _usersList = getListResponse.user_information;
                        _tempUsers.AddRange(getListResponse.user_information ?? Array.Empty<UserEntry>());

                        foreach (UserEntry userEntry in getListResponse.user_information ?? Array.Empty<UserEntry>())
                        {
                            // Administrator-type entries are left out of the returned list and of
                            // _usersList.
                            if (userEntry.user_type != USER_TYPE.administrator)
                            {
                                usersListWOnull.Add(userEntry);
                                UserValueFull user = this.UserEntryToUserValueNoResult(userEntry);
                                if (user != null)
                                {
                                    // The logged-in account is flagged as default admin.
                                    if (user.UserLogin.Equals(currentLoginUser.UserLogin))
                                    {
                                        user.IsDefaultAdmin = true;
                                    }

                                    userList.AddUser(user);
                                }
                            }
                        }

                        if (getListResponse.result == RESULT_CODE_TYPE.END)
                        {
                            break;
                        }
                    }
                }

                Logger.Value.LogInformation("BRAVALIAUserController.GetUserListNoResult(): List was gotten. " +
                                            "try to destroy enumeration");

                try
                {
                    destroy_user_information_enumerationRequest destroyEnumerationRequest =
                        new destroy_user_information_enumerationRequest();
                    destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
                    _service.destroy_user_information_enumeration(destroyEnumerationRequest);
                }
                catch (Exception exc)
                {
                    Logger.Value.LogError(
                        $"BRAVALIAUserController.GetUserListNoResult(): Exception caught: {exc}");
                }

                Logger.Value.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Finished");
                // Example: pages of 50 and 10 entries with one administrator give 59 entries in
                // _usersList and 60 in _tempUsers.
                _usersList = usersListWOnull.ToArray();
                return userList;
            }
            catch (Exception exc)
            {
                Logger.Value.LogError($"BRAVALIAUserController.GetUserListNoResult(): Exception caught {exc}");
                // There is no Login or Logout here: callers open the session.
                if (exc is UserControllerException)
                    throw;
                throw new UserOperatorException(OperationStatusInfo.UnknownError);
            }
        }

        /// <summary>
        /// Выполняет преобразование статуса простых входов в статус контроллера.
        /// </summary>
        /// <param name="errorCode">Статус-код отправляемый при ошибочном выполнении ОС подсистемы.</param>
        /// <returns>Статус в UserController.</returns>
        private static OperationStatusInfo GetErrorStatus(
            AuthenticationAuthorizationManagement.RESULT_CODE_TYPE errorCode)
        {
            OperationStatusInfo result;

            // Three device codes have their own status; every other code becomes UnknownError.
            switch (errorCode)
            {
                case AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.SIMPLE_LOGIN_KEY_NUMBER_OVERFLOW:
                    result = OperationStatusInfo.SimpleLoginsOverflow;
                    break;
                case AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.LOCAL_USER_ID_IS_INVALID:
                    result = OperationStatusInfo.InvalidLocalUser;
                    break;
                case AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.ERROR_INVALID_ICON_SELECTED:
                    result = OperationStatusInfo.IncorrectSimpleLoginIcon;
                    break;
                default:
                    result = OperationStatusInfo.UnknownError;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Возвращает число пользователей на устройстве.
        /// </summary>
        /// <returns>Число пользователей.</returns>
        private int GetUsersCountNoLogin()
        {
            Logger.Value.LogDebug("BRAVALIAUserController.GetUsersCountNoLogin(): Started");
            try
            {
                get_user_information_countRequest request = new get_user_information_countRequest();
                // No login here; the caller must already be logged in.
                get_user_information_countResponse response = _service.get_user_information_count(request);
                if (response.result == RESULT_CODE_TYPE.OK && response.countSpecified)
                {
                    // One less than the device's count. Example: a count of 10 gives 9.
                    return response.count - 1;
                }

                // -1 marks a count that could not be read.
                return -1;
            }
            catch (Exception e)
            {
                Logger.Value.LogError("BRAVALIAUserController.GetUsersCountNoLogin(): Exception caught: {0}", e);
                return -1;
            }
        }

        /// <summary>
        /// Выполняет добавление пользователей на устройство.
        /// </summary>
        /// <param name="users">Добавляемые пользователи.</param>
        /// <param name="existUsersCount">Число существующих пользователей.</param>
        /// <returns>Результат <see cref="OperationStatusInfo"/></returns>
        /// <exception cref="UserControllerException">Исключение связанное с работой контроллера.</exception>
        private List<UserOperationResult> AddUsersToDevice(
            List<UserEntry> users, int existUsersCount)
        {
            List<UserOperationResult> res = new List<UserOperationResult>();
            List<UserEntry> tempUsers = new List<UserEntry>();
            Logger.Value.LogDebug("BRAVALIAUserController.AddUsersToDevice(): Try add new users");
            Logger.Value.LogInformation("BRAVALIAUserController.AddUsersToDevice(): Exist users count = {0}",
                existUsersCount);
            for (int i = 0; i < users.Count; i++)
            {
                // At the limit a user is rejected, unless power-user default naming is on and the
                // user is a network user.
                if (existUsersCount == userModel.MaxUsers)
                {
                    /*
                    If PowerUserDefaultUserName is enabled, the only network user can be added to the users list.
                    Local users can not be added anyway.
                    So, we should check the account type and add only network user to users and don't affect
                    local user and continue do the job.
                    If PowerUserDefaultUserName is not supported, we can't add users
                    and shoud stop registration.
                    */

                    if (!userModel.IsPowerUserDefaultUserName || users[i].authentication_information == AUTHENTICATION_INFORMATION_TYPE.device)
                    {
                        // Rejected users get MaxNumberOfUsersOnDeviceReached and are not sent.
                        OperationStatusInfo currentError = OperationStatusInfo.MaxNumberOfUsersOnDeviceReached;
                        UserOperationResult res2 = new UserOperationResult(false,
                            currentError, users[i].login_user_name,
                            false);
                        res.Add(res2);
                        continue;
                    }
                }

                // A default screen application must match an app number in the model's
                // AllApplications; otherwise the user gets UnavailableApplication and is not sent.
                if (users[i] != null && users[i].personalize != null &&
                    !string.IsNullOrEmpty(users[i].personalize.default_screen_application)) {
                    bool needToSkipUser = true;

                    foreach (ActivatedApplication app in userModel.AllApplications) {
                        if (app.AppNumber == users[i].personalize.default_screen_application) {
                            needToSkipUser = false;
                            break;
                        }
                    }
                    if (needToSkipUser) {
                        UserOperationResult res2 = new UserOperationResult(false,
                                OperationStatusInfo.UnavailableApplication, users[i].login_user_name,
                                false);
                        res.Add(res2);
                        continue;
                    }
                }

                tempUsers.Add(users[i]);

                // A batch is sent at 50 entries, when it would fill the device exactly, or at the
                // last user. Example: MaxUsers 100, existUsersCount 95 and 10 device users: the
                // first 5 go out, the count reaches 100, and the other 5 are rejected above. A
                // count of -1 disables the fill rule.
                if (tempUsers.Count == _cMaxUsersInOneTransaction ||
                    (existUsersCount != -1 && (existUsersCount + tempUsers.Count == userModel.MaxUsers)) ||
                    i == users.Count - 1)
                {
                    add_user_informationResponse addRespounse = _service.add_user_information(tempUsers.ToArray());
                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.AddUsersToDevice(): addRespounse.result = {0}", addRespounse.result);
                    // With no per-user detail, a non-OK result fails the whole batch with the
                    // mapped status.
                    if (addRespounse.error_information == null && addRespounse.result != RESULT_CODE_TYPE.OK)
                    {
                        OperationStatusInfo res2 =
                            OperationStatusMapper.ToOperationStatusFromResult(addRespounse.result);
                        foreach (UserEntry entry in tempUsers)
                        {
                            UserOperationResult result = new UserOperationResult(false,
                                res2,
                                entry.login_user_name, false);
                            res.Add(result);
                        }
                    }
                    else
                    {
                        // A null list is replaced by an empty one so the loops and the count
                        // update below work.
                        if (addRespounse.error_information == null)
                        {
                            addRespounse.error_information =
                                new USER_LIST_ERROR_INFORMATION_ENTRY[0];
                        }

                        foreach (UserEntry entry in tempUsers)
                        {
                            UserOperationResult result = new UserOperationResult(true, OperationStatusInfo.OK,
                                entry.login_user_name, false);

                            // Errors are matched to users by login name.
                            foreach (var errorInfo in addRespounse.error_information)
                            {
                                if (entry.login_user_name == errorInfo.user_information.login_user_name)
                                {
                                    result.Result = false;
                                    result.Reason = OperationStatusMapper.ToOperationStatusFromResult(errorInfo.result);
                                    break;
                                }
                            }

                            res.Add(result);
                        } 
                        // Only users without an error entry are counted. Example: a batch of 5
                        // with 1 error entry adds 4.
                        existUsersCount += tempUsers.Count - addRespounse.error_information.Length;
                    }

                    // Starts the next batch.
                    tempUsers = new List<UserEntry>();
                    Logger.Value.LogDebug("BRAVALIAUserController.AddUsersToDevice(): Finished. " +
                                          "Exist users count = {0}", existUsersCount);
                }
            }

            return res;
        }


        /// <summary>
        /// Выполняет выбор статуса работы контроллера по коду ошибки (для userModel.Count > 20).
        /// </summary>
        /// <param name="userErrorInformation">Информация об ошибках при операциях с пользователями.</param>
        /// <returns>Статус работы контроллера <see cref="OperationStatusInfo"/></returns>
        private static OperationStatusInfo GetStatusByErrorInformation(
            IList<USER_LIST_ERROR_INFORMATION_ENTRY> userErrorInformation)
        {
            if ((userErrorInformation != null) && (userErrorInformation.Count > 0))
            {
                // Only the first error entry is read. USER_NUMBER_OVERFLOW has its own mapping;
                // anything else, or an empty or null list, gives UnknownError.
                RESULT_CODE_TYPE c = userErrorInformation[0].result;
                if (c == RESULT_CODE_TYPE.USER_NUMBER_OVERFLOW)
                {
                    return OperationStatusMapper.ToOperationStatusFromResult(c);
                }

                Logger.Value.LogInformation(
                    "GetStatusByErrorInformation(): Individual error handler did not find appropriate exception message for '{0}' result code type. Following default message is used: '{1}'",
                    userErrorInformation[0].result, OperationStatusInfo.UnknownError
                );
            }

            return OperationStatusInfo.UnknownError;
        }

        #endregion

        /// <summary>
        /// Преобразует Soap-описание простого входа в описание языка um.
        /// </summary>
        /// <param name="entry">Описание простого входа в формате SOAP - KMWSD.</param>
        /// <returns>Описание простого входа в формате UM.</returns>
        public SimpleLoginValue ConvertSimpleLoginEntryToValue(SimpleLoginEntry entry)
        {
            SimpleLoginValue value = new SimpleLoginValue();

            value.Id = entry.id;
            value.Name = entry.name;
            
            // WARNING: see SimpleLoginValue / IconId
            if (entry.iconSpecified)
            {
                // ICON_TYPE is 0-based and IconId 1-based, so icon 0 becomes IconId 1.
                value.IconId = (int) entry.icon + 1;
            }
            else
            {
                Logger.Value.LogWarning(
                    $"ConvertSimpleLoginEntryToValue(): {entry.id} '{entry.name}' simple login key doesn't have an icon specified. Icon set 2 support = {this.userModel.SupportSimpleLoginIconSet2}");
                // An unspecified icon defaults to 21 when icon set 2 is supported, else to 1.
                value.IconId = this.userModel.SupportSimpleLoginIconSet2 ? 21 : 1;
            }

            value.AuthenticationMode =
                GetAuthenticationTypesByAuthenticationModeType(entry.authentication_mode);

            if (entry.authentication_mode == AUTHENTICATION_MODE_TYPE.local)
            {
                if (entry.local_user_setting != null)
                {
                    // Local keys carry only the user id; GetSimpleLoginList looks up the login
                    // name.
                    value.LoginUserNameId = entry.local_user_setting.id;
                }
            }
            else
            {
                if (entry.network_user_setting != null)
                {
                    value.LoginUserName = entry.network_user_setting.login_id;

                    if (userModel.IsLoginUserNameUpnFormatSupported() &&
                        !string.IsNullOrEmpty(entry.network_user_setting.domain_name))
                    {
                        // Rejoins a name split on write. Example: login_id "a" and domain "b" give
                        // "a@b".
                        value.LoginUserName += '@' + entry.network_user_setting.domain_name;
                    }

                    value.LoginPassword = entry.network_user_setting.password;
                }
            }

            // Only on counts as a password login.
            value.PasswordLogin = GetBoolByOnOffType(entry.password_input_mode);

            return value;
        }

        /// <summary>
        /// Возвращает значение типов аутентификации соответствующее заданному.
        /// </summary>
        /// <param name="mode">Тип аутентификации FB.</param>
        /// <returns>Тип аутентификации в OBROVIK.CommonUserManager.</returns>
        public static AuthenticationType GetAuthenticationTypesByAuthenticationModeType(AUTHENTICATION_MODE_TYPE mode)
        {
            // An unrecognized mode is logged and treated as DeviceUser.
            if (mode == AUTHENTICATION_MODE_TYPE.local)
            {
                return AuthenticationType.DeviceUser;
            }

            if (mode == AUTHENTICATION_MODE_TYPE.network)
            {
                return AuthenticationType.Network;
            }

            Logger.Value.LogWarning(
                "BRAVALIAUserControllerGetAuthenticationTypesByAuthenticationModeType(): Unexpected mode: {0}",
                mode);
            return AuthenticationType.DeviceUser;
        }

        /// <summary>
        /// Возвращает значение типов аутентификации соответствующее заданному.
        /// </summary>
        /// <param name="mode">Тип аутентификации FB.</param>
        /// <returns>Тип аутентификации в OBROVIK.CommonUserManager.</returns>
        public static AUTHENTICATION_MODE_TYPE GetAuthenticationModeTypeByAuthenticationTypes(
            AuthenticationType mode)
        {
            // An unrecognized type is logged and treated as local.
            if (mode == AuthenticationType.DeviceUser)
            {
                return AUTHENTICATION_MODE_TYPE.local;
            }

            if (mode == AuthenticationType.Network)
            {
                return AUTHENTICATION_MODE_TYPE.network;
            }

            Logger.Value.LogWarning(
                "BRAVALIAUserController.GetAuthenticationModeTypeByAuthenticationTypes(): Unexpected mode: {0}",
                mode);
            return AUTHENTICATION_MODE_TYPE.local;
        }

        /// <summary>
        /// Возвращает тип bool для ON_OFF_TYPE.
        /// </summary>
        /// <param name="val">Значение ON_OFF_TYPE.</param>
        /// <returns>Тип ON_OFF_TYPE в bool.</returns>
        public static bool GetBoolByOnOffType(ON_OFF_TYPE val)
        {
            // Only on gives true.
            return val == ON_OFF_TYPE.on;
        }

        /// <summary>
        /// Возвращает тип ON_OFF_TYPE для bool.
        /// </summary>
        /// <param name="val">Значение bool.</param>
        /// <returns>Тип bool в ON_OFF_TYPE.</returns>
        public static ON_OFF_TYPE GetOnOffTypeByBool(bool val)
        {
            return val ? ON_OFF_TYPE.on : ON_OFF_TYPE.off;
        }

        /// <summary>
        /// Выполняет преобразование kmwsd-типа ограничения (permit/prohibit) в bool-тип.
        /// </summary>
        /// <param name="val">kmwsd-значение типа ограничения.</param>
        /// <returns>bool-значение (true/false).</returns>
        public static bool GetBool(
            DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.PERMIT_PROHIBIT_TYPE val)
        {
            // Only permit gives true; any other value, prohibit included, gives false.
            return val == PERMIT_PROHIBIT_TYPE.permit;
        }

        /// <summary>
        /// Выполняет преобразование bool-типа ограничения в собственно
        /// kmwsd-тип (permit/prohibit).
        /// </summary>
        /// <param name="val">Тип ограничения в bool-представления (true/false).</param>
        /// <returns>Тип ограничения в kmwsd-представлении.</returns>
        public static PERMIT_PROHIBIT_TYPE GetPermitProhibit(bool val)
        {
            // Inverse of GetBool: true is sent as permit, false as prohibit.
            return val ? PERMIT_PROHIBIT_TYPE.permit : PERMIT_PROHIBIT_TYPE.prohibit;
        }
    }
}
