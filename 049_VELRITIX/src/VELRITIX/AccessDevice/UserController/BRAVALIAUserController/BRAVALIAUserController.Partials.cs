/*
 * Carries out the device-side user work of BRAVALIAUserController over the SOAP user-list,
 * accounting and simple-login services. It covers building the controller after a Level1 login
 * check, probing device properties to trim the offered languages and operations, and listing,
 * adding, updating, removing and clearing users and simple login keys. The constructor leaves the
 * services logged out; the operations here call Login before they reach the device and Logout in a
 * finally block, so a token lasts for one call. Lists are read through a create/get/destroy
 * enumeration sequence, and writes go out in batches of 50 users or 20 simple logins. Outcomes
 * reach the caller as exceptions, as status codes, as per-user result lists, or through one
 * callback per simple login.
 */
#nullable disable warnings

using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using ACCESS_LEVEL_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.ACCESS_LEVEL_TYPE;
using COMBINE_PERMIT_PROHIBIT_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.COMBINE_PERMIT_PROHIBIT_TYPE;
using DUPLEX_PERMIT_PROHIBIT_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DUPLEX_PERMIT_PROHIBIT_TYPE;
using ECOPRINT_PERMIT_PROHIBIT_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.ECOPRINT_PERMIT_PROHIBIT_TYPE;
using UserEntry = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.USER_INFORMATION_ENTRY;
using SimpleLoginEntry = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.SIMPLE_LOGIN_INFORMATION_ENTRY;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.RESULT_CODE_TYPE;
using AuthenticationAuthorizationManagement = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using AccountingManagement = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement;
using Microsoft.Extensions.Logging;
using UserControllerInternal;

namespace VELRITIX.AccessDevice.UserController.BRAVALIAUserController
{
    public partial class BRAVALIAUserController : UserController
    {
        #region Handler

        /// <summary>
        /// Модуль вызова хэндлера контроллера пользователей.
        /// </summary>
        /// <param name="userModel">Модель работы с пользователями.</param>
        /// <param name="adaptorParams">Параметры адаптера.</param>
        /// <param name="loginName">Логин контроллера.</param>
        /// <param name="isCreatorCall">true, если вызывает создатель, иначе false.</param>
        /// <param name="nativeControllerType">Вид контроллера.</param>
        /// <exception cref="UserControllerException">Ошибка работы контроллера пользователей.</exception>
        /// <returns>Хэндлер контроллера пользователей.</returns>
        internal static BRAVALIAUserController GetHandler(UserValue userModel, AdaptorParams adaptorParams,
            string loginName, bool isCreatorCall, string nativeControllerType)
        {
            // A login controller for these parameters checks the credentials at Level1 before
            // anything is built. If the check fails, the UserControllerException ends the call and
            // no controller object is returned.
            ILoginController controller =
                DeviceController.LoginController.LoginController.GetLoginController(adaptorParams, loginName, string.Empty);
            if (!controller.Login(DeviceController.LoginController.LoginController.LoginLevel.Level1,
                    DeviceController.LoginController.LoginController.LoginLevel.Level1))
                throw new UserControllerException(OperationStatusInfo.AuthenticationFailed);
            
            // Target-typed new calls the private constructor, which creates the SOAP services and
            // reads the device capabilities.
            return new(userModel, adaptorParams, loginName, isCreatorCall, nativeControllerType);
        }

        /// <summary>
        /// Конструктор класса <see cref="BRAVALIAUserController"/>.
        /// </summary>
        private BRAVALIAUserController(UserValue adminValue, AdaptorParams adaptorParams,
            string loginName, bool isCreatorCall, string nativeControllerType)
            : base(adminValue, adaptorParams, loginName, isCreatorCall, nativeControllerType)
        {
            // Stored before InitService runs, because InitService reads the endpoint Uri and the
            // timeout from _soapParams to configure the services.
            _soapParams = this.adaptorParams.AdaptorSoapParams;
            // Login and Logout take and release their tokens through this login controller.
            _loginController = DeviceController.LoginController.LoginController.GetLoginController(this.adaptorParams, loginName, string.Empty);
            // Every capability probe in this constructor reads a device property through this
            // controller.
            _deviceController = DeviceController.DeviceController.GetController(loginName, adaptorParams);

            // If SSL is requested in the SOAP parameters but the device reports no secured
            // protocol, construction stops with DisabledPortalHttps before any service is created.
            if (adaptorParams.AdaptorSoapParams.IsUseSSL && !_deviceController.IsSecuredProtocolEnabled())
            {
                throw new UserControllerException(OperationStatusInfo.DisabledPortalHttps);
            }


            Logger.Value.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Started");

            // InitService creates the services and ends with a Login. The Logout right after drops
            // that token, so the object starts logged out and the operations below log in for
            // themselves.
            InitService();
            Logout();


            #region Step 3: Options for creator call only

            // isCreatorCall is true if Simple Logins was requested
            if (isCreatorCall)
                return;

            #region All user languages

            // Only non-creator calls reach this point. For a creator call the return above leaves
            // _allLanguages and _allOperations null, the three capability flags false and
            // SupportHardDisks at its initializer value true.
            if (userModel.UserLanguage != null)
            {
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): Start getting installed languages...");

                // Built only when the model has a UserLanguage field; otherwise AllLanguages stays
                // null.
                _allLanguages = new List<string>();
                // The device reports its installed languages as a vector.
                var allLanguagesResult = ((RequestResult)_deviceController.GetProperty((int) DeviceProperties.DISPLAY_LANGUAGE));
                if (allLanguagesResult.VectorValue != null && allLanguagesResult.VectorValue.Count > 0)
                {
                    // Each element is cast to string, so a non-string element throws
                    // InvalidCastException out of the constructor.
                    foreach (object val in allLanguagesResult.VectorValue)
                        _allLanguages.Add((string) val);
                }
                else
                {
                    // A missing or empty vector falls back to the model's full language list.
                    _allLanguages.AddRange(userModel.AllLanguages);
                }

                Logger.Value.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): End getting installed languages");

                // A failed read is tolerated: the model's DefaultUserLanguage is overwritten only
                // when the device answers without error.
                RequestResult dlResult = ((RequestResult)_deviceController.GetProperty((int) DeviceProperties.DEFAULT_LANGUAGE));
                if (!dlResult.isError())
                {
                    userModel.DefaultUserLanguage = dlResult.StringValue;
                }
            }

            // Runs for every non-creator call, not only when languages are requested. A null
            // result from GetBoolProperty becomes false through GetValueOrDefault, so an
            // unreadable property counts as no hard disk.
            SupportHardDisks = _deviceController.GetBoolProperty((int)DeviceProperties.SUPPORT_HARD_DISK,"yes").GetValueOrDefault();
            #endregion

            #region All user operations

            // All operations
            if (userModel.UserDefaultOperation != null)
            {
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): Start getting operations...");

                // The model's complete operation list is copied and then trimmed by the probes
                // below. List.Remove returns false for a name that is not present, so removing a
                // missing name does nothing.
                _allOperations = new List<string>();
                _allOperations.AddRange(userModel.AllOperations);

                // Check for option Internet Browser (DF091227)
                RequestResult isIntBrowResult =
                    ((RequestResult)_deviceController.GetProperty((int) DeviceProperties.EMPLOYEE_INTERNET_BROWSER_USE));
                object isIntBrow = isIntBrowResult.getValue();

                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): isIntBrow-" +
                    (isIntBrow == null ? null : isIntBrow.ToString()));

                // A null value or "Off" removes "Internet browser", and "On" adds it if absent.
                // Any other value leaves the list as copied. Example: "On" with a model list that
                // lacks the entry appends it at the end.
                if (isIntBrow == null || isIntBrow.ToString().Equals("Off"))
                {
                    _allOperations.Remove("Internet browser");
                }

                if (isIntBrow != null && isIntBrow.ToString().Equals("On") && !_allOperations.Contains("Internet browser"))
                {
                    _allOperations.Add("Internet browser");
                }

                // Check for option FAX
                RequestResult isFaxBoard20Result = ((RequestResult)_deviceController.GetProperty((int) DeviceProperties.FAX_BOARD_NO));
                // An error or an empty FAX_BOARD_NO value counts as no fax board, and the five
                // fax-related operations are removed.
                if (isFaxBoard20Result.isError() || string.IsNullOrEmpty(isFaxBoard20Result.StringValue))
                {
                    _allOperations.Remove("FAX");
                    _allOperations.Remove("Accessibility FAX");
                    _allOperations.Remove("FAX box");
                    _allOperations.Remove("FAX polling box");
                    _allOperations.Remove("Fax memory RX box");
                }

                // "Custom box" is not available if the machine has no hard disk.
                if (!SupportHardDisks)
                {
                    _allOperations.Remove("Custom box");
                }

                // "job box" should be removed when  IsRamDiskEnbled  is enabled  and "SD Card Option" is installed 
                object isRamDiskModeValue = ((RequestResult)_deviceController.GetProperty((int)DeviceProperties.RAM_DISK)).getValue();
                // Logged only here; the value takes part in the Job box rule below.
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): isRamDiskModeValueAvaliable - " +
                    (isRamDiskModeValue == null ? null : isRamDiskModeValue.ToString()));

                // Unboxed as an int in the Job box rule below.
                object isSDValue = ((RequestResult)_deviceController.GetProperty((int)DeviceProperties.IS_INSTALLED_SD_EMMC)).getValue();
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): isSDValueAvaliable-" +
                    (isSDValue == null ? null : isSDValue.ToString()));

                // SSDCNDK-87: "Cloud access" is not available if the machine has no Cloud Agent license.
                object isCloudAgentModeValue = ((RequestResult)_deviceController.GetProperty((int)DeviceProperties.CLOUD_AGENT_MODE)).getValue();
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): isCloudAgentMode-" +
                    (isCloudAgentModeValue == null ? null : isCloudAgentModeValue.ToString()));
                // Anything other than the exact string "On", null included, removes "Cloud
                // access".
                if (isCloudAgentModeValue == null || isCloudAgentModeValue.ToString() != "On")
                {
                    _allOperations.Remove("Cloud access");
                }

                try
                {
                    // The inner block runs only when isSDValue unboxes to -1. Unboxing throws
                    // InvalidCastException when a value is not a boxed int, and that lands in the
                    // catch below.
                    if (isSDValue != null && isRamDiskModeValue != null && (int)isSDValue != 0 && (int)isSDValue == -1 )
                    {
                        // The RAM disk condition holds for the int 2 or for a value whose text is
                        // "Off". Together with no hard disk, "Job box" is removed.
                        if (((isRamDiskModeValue is int) && (int)isRamDiskModeValue == 2)
                            || isRamDiskModeValue.ToString().Equals("Off")
                           )
                        {
                            if (!SupportHardDisks)
                            {
                                _allOperations.Remove("Job box");
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any failure while evaluating the rule removes "Job box" whatever the other
                    // values are. Example: an isSDValue delivered as a string makes the unboxing
                    // fail, so the entry is dropped.
                    Logger.Value.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Exception caught: {0}", exc);
                    _allOperations.Remove("Job box");
                }

                // "Fax memory RX box" is not available if fax memory RX is not switched on
                object isFaxMemoryRxBoxEnabledValue = ((RequestResult)_deviceController.GetProperty((int)DeviceProperties.FAX_AUTO_STORE)).getValue(); // Fax Memory Rx
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): isFaxMemoryRxBoxEnabled - " +
                    (isFaxMemoryRxBoxEnabledValue == null ? null : isFaxMemoryRxBoxEnabledValue.ToString()));
                // As with the cloud check, only the exact text "On" keeps "Fax memory RX box". The
                // fax board check above may already have removed it.
                if (isFaxMemoryRxBoxEnabledValue == null || isFaxMemoryRxBoxEnabledValue.ToString() != "On")
                {
                    _allOperations.Remove("Fax memory RX box");
                }

                Logger.Value.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): End getting operations");
            }

            #endregion

            #region Idcard is enabled?

            // Probed only when the model has an ID card field. isIdCardActivated is read later
            // through IsIdCardActivated and gates the ic_card_information conversion in both
            // directions.
            if (userModel.UserIdCardInformation != null)
            {
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): Start checking isIdCardActivated...");

                RequestResult isIdCardActivatedResult =
                    ((RequestResult)_deviceController.GetProperty((int) DeviceProperties.KEYBOARD_LOGIN));
                if (!isIdCardActivatedResult.isError())
                {
                    object authType = isIdCardActivatedResult.getValue();
                    if (authType != null)
                    {
                        // Both "Permit" and "Prohibit" count as enabled. Other values, null or a
                        // failed read leave the flag false.
                        if (authType.ToString().Equals("Permit") ||
                            authType.ToString().Equals("Prohibit"))
                        {
                            isIdCardActivated = true;
                        }
                    }

                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.BRAVALIAUserController(): keyboardLogin = {0}", authType);
                }

                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): End checking isIdCardActivated = {0}",
                    isIdCardActivated);
            }

            #endregion

            #region Fax exists

            // isFaxBoardInstalled gates the FAX send restriction in both conversion directions.
            if (userModel.SupportFaxTx)
            {
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): Start checking isFaxBoardInstalled...");

                RequestResult isFaxBoard20Result = ((RequestResult)_deviceController.GetProperty((int) DeviceProperties.FAX_BOARD_NO));
                // Same test as in the operation trimming above: a readable, non-empty FAX_BOARD_NO
                // means a board is present.
                if (isFaxBoard20Result != null && !isFaxBoard20Result.isError() &&
                    !string.IsNullOrEmpty(isFaxBoard20Result.StringValue))
                {
                    isFaxBoardInstalled = true;
                }

                Logger.Value.LogDebug(
                    "BRAVALIAUserController.BRAVALIAUserController(): End checking isFaxBoardInstalled = {0}",
                    isFaxBoardInstalled);
            }

            #endregion

            #region Check ExtAddress

            // SD1019: Copy is not available if no FAX board and there is a user with Copy default screen.
            // SD1020: Send is not available if no FAX board and there is a user with Send default screen.
            // SD1021: Ext Address Book should exist only if there is FAX board.
            // SD1027: Active button after creating new AdminUsers on devices with no FAX board or no ExtAddress 
            //         on 20 and 2.0 Colormfps.
            if (userModel.UserDefaultAddressBook != null)
            {
                Logger.Value.LogDebug(
                    "BRAVALIAUserController->BRAVALIAUserController() Start checking isExtAddress...");

                RequestResult extAddressResult =
                    ((RequestResult)_deviceController.GetProperty((int) DeviceProperties.ADDRESS_BOOK_NUMBER));
                // isExtAddress becomes true only when ADDRESS_BOOK_NUMBER returns a vector of
                // exactly four elements. Any other count, an error or a null vector leaves it
                // false.
                if (extAddressResult != null && !extAddressResult.isError() &&
                    extAddressResult.VectorValue != null && extAddressResult.VectorValue.Count == 4)
                {
                    // This flag changes how the default address book and the send default screen
                    // are converted in UserValueToUserEntry and UserEntryToUserValueNoResult.
                    isExtAddress = true;
                }

                Logger.Value.LogDebug(
                    "BRAVALIAUserController->BRAVALIAUserController() End checking isExtAddress = " +
                    isExtAddress);
            }

            #endregion

            #endregion

            Logger.Value.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Finished");
        }

        #endregion

        #region Dictionaries

        /// <summary>
        /// Runs once, before the first use of any static member of the class. The dictionary field
        /// initializers in the other partial run before this body, so the Add overloads have their
        /// tables ready. A duplicate key throws here and the type cannot be initialized, so every
        /// later access throws TypeInitializationException.
        /// </summary>
        static BRAVALIAUserController()
        {
            #region default screen

            // These strings are the operation names that the constructor removes from
            // AllOperations and that UserValueToUserEntry looks up in ex. A name accepted by
            // AllOperations but not registered here throws KeyNotFoundException during conversion.
            Add(DEFAULT_SCREEN_TYPE.Status, "Status");
            Add(DEFAULT_SCREEN_TYPE.Copy, "Copy");
            Add(DEFAULT_SCREEN_TYPE.Send, "Send");
            Add(DEFAULT_SCREEN_TYPE.Document_box, "Document box");
            Add(DEFAULT_SCREEN_TYPE.Program, "Program");
            Add(DEFAULT_SCREEN_TYPE.Accessibility_copy, "Accessibility copy");
            Add(DEFAULT_SCREEN_TYPE.Accessibility_send, "Accessibility send");
            Add(DEFAULT_SCREEN_TYPE.Application, "Application");
            Add(DEFAULT_SCREEN_TYPE.Application_extend, "Application Extend");
            Add(DEFAULT_SCREEN_TYPE.Internet_browser, "Internet browser");
            Add(DEFAULT_SCREEN_TYPE.FAX, "FAX");
            Add(
                DEFAULT_SCREEN_TYPE.Home, "Home");
            Add(DEFAULT_SCREEN_TYPE.Accessibility_FAX, "Accessibility FAX");
            // Strings are matched with the default ordinal comparison, so spacing and parentheses
            // such as in "Home (Accessibility)" must match exactly.
            Add(DEFAULT_SCREEN_TYPE.Home_Accessibility, "Home (Accessibility)");
            Add(DEFAULT_SCREEN_TYPE.Custom_box, "Custom box");
            Add(DEFAULT_SCREEN_TYPE.Job_box, "Job box");
            Add(DEFAULT_SCREEN_TYPE.FAX_box, "FAX box");
            Add(DEFAULT_SCREEN_TYPE.USB_drive, "USB drive");
            Add(DEFAULT_SCREEN_TYPE.Printing_system, "Printing system");
            Add(DEFAULT_SCREEN_TYPE.FAX_polling_box, "FAX polling box");
            Add(DEFAULT_SCREEN_TYPE.Fax_memory_RX_box, "Fax memory RX box");
            Add(DEFAULT_SCREEN_TYPE.Cloud_access, "Cloud access");
            

            #endregion

            #region default address book

            // UserValueToUserEntry compares the user's value with the machine and departmental
            // strings; any other value is treated as an external address book.
            Add(DEFAULT_ADDRESS_BOOK_TYPE.Machine_address_book, "Machine address book");
            Add(DEFAULT_ADDRESS_BOOK_TYPE.Departmental_address_book, "Departmental address book");
            Add(DEFAULT_ADDRESS_BOOK_TYPE.External_address_book, "External address book");

            // The numbered external books. fb is indexed with the user's string whenever it is not
            // a machine or departmental book, so only these four strings convert.
            Add(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.External_address_book_1, "External address book 1");
            Add(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.External_address_book_2, "External address book 2");
            Add(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.External_address_book_3, "External address book 3");
            Add(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.External_address_book_4, "External address book 4");

            #endregion

            #region permit prohibit

            // "Off" appears in three pairs, which is allowed because each pair uses its own
            // dictionaries.
            Add(DUPLEX_PERMIT_PROHIBIT_TYPE.Off, "Off");
            Add(DUPLEX_PERMIT_PROHIBIT_TYPE.Permit_2_sided_only, "Permit 2-sided only");

            Add(COMBINE_PERMIT_PROHIBIT_TYPE.Off, "Off");
            Add(COMBINE_PERMIT_PROHIBIT_TYPE.Permit_2_in_1_and_4_in_1_only, "Permit 2 in 1 and 4 in 1 only");
            Add(COMBINE_PERMIT_PROHIBIT_TYPE.Permit_4_in_1_only, "Permit 4 in 1 only");

            Add(ECOPRINT_PERMIT_PROHIBIT_TYPE.Off, "Off");
            Add(ECOPRINT_PERMIT_PROHIBIT_TYPE.Permit_EcoPrint_only, "Permit EcoPrint only");

            #endregion

            #region send options

            // "Address Book" and "Ext Address Book" are also used as literal keys of fj in
            // UserValueToUserEntry.
            Add(SEND_DEFAULT_SCREEN_TYPE.Destination, "Destination");
            Add(SEND_DEFAULT_SCREEN_TYPE.Address_Book, "Address Book");
            Add(SEND_DEFAULT_SCREEN_TYPE.Ext_Address_Book, "Ext Address Book");
            Add(SEND_DEFAULT_SCREEN_TYPE.One_Touch_Key, "One Touch Key");

            #endregion

            #region display language

            // Language strings are compared ordinally, so values such as "Catalonia(Catalan )"
            // must arrive spelled exactly as registered, inner space included. A device language
            // missing here throws when a user is read back.
            Add(DISPLAY_LANGUAGE_TYPE.English, "English");
            Add(DISPLAY_LANGUAGE_TYPE.Russian, "Russian");
            Add(DISPLAY_LANGUAGE_TYPE.Dutch, "Dutch");
            Add(DISPLAY_LANGUAGE_TYPE.French, "French");
            Add(DISPLAY_LANGUAGE_TYPE.Spanish, "Spanish");
            Add(DISPLAY_LANGUAGE_TYPE.Hungarian, "Hungarian");
            Add(DISPLAY_LANGUAGE_TYPE.Italian, "Italian");
            Add(DISPLAY_LANGUAGE_TYPE.Danish, "Danish");
            Add(DISPLAY_LANGUAGE_TYPE.Swedish, "Swedish");
            Add(DISPLAY_LANGUAGE_TYPE.Norwegian, "Norwegian");
            Add(DISPLAY_LANGUAGE_TYPE.German, "German");
            Add(DISPLAY_LANGUAGE_TYPE.Portuguese_Brazil_, "Portuguese(Brazil)");
            Add(DISPLAY_LANGUAGE_TYPE.Japanese, "Japanese");
            Add(DISPLAY_LANGUAGE_TYPE.Romanian, "Romanian");
            Add(DISPLAY_LANGUAGE_TYPE.Thai, "Thai");
            Add(DISPLAY_LANGUAGE_TYPE.Greek, "Greek");
            Add(DISPLAY_LANGUAGE_TYPE.Polish, "Polish");
            Add(DISPLAY_LANGUAGE_TYPE.Turkish, "Turkish");
            Add(DISPLAY_LANGUAGE_TYPE.Hindi, "Hindi");
            Add(DISPLAY_LANGUAGE_TYPE.Portuguese_Portugal_, "Portuguese(Portugal)");
            Add(DISPLAY_LANGUAGE_TYPE.Finnish, "Finnish");
            Add(DISPLAY_LANGUAGE_TYPE.Lithuanian, "Lithuanian");
            Add(DISPLAY_LANGUAGE_TYPE.Czech, "Czech");
            Add(DISPLAY_LANGUAGE_TYPE.Korean, "Korean");
            Add(DISPLAY_LANGUAGE_TYPE.Simplified_Chinese, "Simplified Chinese");
            Add(DISPLAY_LANGUAGE_TYPE.Traditional_Chinese, "Traditional Chinese");
            Add(DISPLAY_LANGUAGE_TYPE.Arabic, "Arabic");
            Add(DISPLAY_LANGUAGE_TYPE.Hebrew, "Hebrew");
            Add(DISPLAY_LANGUAGE_TYPE.Catalonia_Catalan_, "Catalonia(Catalan )");
            Add(DISPLAY_LANGUAGE_TYPE.Vietnamese, "Vietnamese");
            Add(DISPLAY_LANGUAGE_TYPE.Croatian, "Croatian");
            Add(DISPLAY_LANGUAGE_TYPE.Slovenian, "Slovenian");
            Add(DISPLAY_LANGUAGE_TYPE.Slovak, "Slovak");
            Add(DISPLAY_LANGUAGE_TYPE.Bulgarian, "Bulgarian");
            Add(DISPLAY_LANGUAGE_TYPE.Latvian, "Latvian");
            Add(DISPLAY_LANGUAGE_TYPE.Esthonian, "Esthonian");
            Add(DISPLAY_LANGUAGE_TYPE.Welsh, "Welsh");

            #endregion

            #region user setting type

            // Keyboard display values, converted through fp on write and fo on read.
            Add(DEFAULT_KEYBOARD_DISPLAY_TYPE.Follow_displayed_language, "Follow displayed language");
            Add(DEFAULT_KEYBOARD_DISPLAY_TYPE.English, "English");
            // This SYSTEM/USER pair feeds both default_language_setting and
            // default_system_user_setting.
            Add(SYSTEM_SETTING_TYPE.SYSTEM, "SYSTEM");
            Add(SYSTEM_SETTING_TYPE.USER, "USER");

            #endregion
        }

        #endregion

        #region User

        /// <inheritdoc />
        public override UserListValue GetUserList()
        {
            Logger.Value.LogDebug("BRAVALIAUserController.GetUserList(): Started");
            // _tempUsers is rebuilt with every raw entry from every page. The id lookups used by
            // the simple-login code read it.
            _tempUsers = new List<UserEntry>();
            try
            {
                // A failed Login throws, and the exception reaches the outer catch below.
                Login();
                UserListValue userList = new UserListValue();

                Logger.Value.LogDebug("BRAVALIAUserController.GetUserList(): Get enumerationRequest");
                create_user_information_enumerationRequest enumerationRequest =
                    new create_user_information_enumerationRequest();
                // Asks for pages of _cMaxUsersInOneTransaction (50) entries.
                enumerationRequest.number = _cMaxUsersInOneTransaction;
                create_user_information_enumerationResponse enumerationResponse =
                    _service.create_user_information_enumeration(enumerationRequest);
                if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    Logger.Value.LogError(
                        $"BRAVALIAUserController.GetUserList(): enumerationResponse.result = {enumerationResponse.result}");
                    // FUNCTION_NOT_AVAILABLE is reported as DisabledAdvancedUserSetting; any other
                    // non-OK result becomes UnknownError.
                    if (enumerationResponse.result == RESULT_CODE_TYPE.FUNCTION_NOT_AVAILABLE)
                        throw new UserOperatorException(OperationStatusInfo.DisabledAdvancedUserSetting);
                    throw new UserOperatorException(OperationStatusInfo.UnknownError);
                }

                Logger.Value.LogDebug("BRAVALIAUserController.GetUserList(): Get getListResponse");
                // Pages are requested until the device answers END. NO_INFORMATION and OK both
                // continue the loop, and there is no cap on the number of requests.
                while (true)
                {
                    // Action.
                    get_user_information_listRequest getListRequest = new get_user_information_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    get_user_information_listResponse getListResponse =
                        _service.get_user_information_list(getListRequest);
                    // Accepts NO_INFORMATION, OK and END. Other results are mapped the same way as
                    // in the enumeration check above.
                    if (getListResponse.result != RESULT_CODE_TYPE.NO_INFORMATION &&
                        getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.END)
                    {
                        Logger.Value.LogError(
                            $"BRAVALIAUserController.GetUserList(): getListResponse.result = {getListResponse.result}");
                        if (getListResponse.result == RESULT_CODE_TYPE.FUNCTION_NOT_AVAILABLE)
                            throw new UserOperatorException(OperationStatusInfo.DisabledAdvancedUserSetting);
                        throw new UserOperatorException(OperationStatusInfo.UnknownError);
                    }

                    // Overwritten on each page, so after the loop _usersList holds the last page's
                    // array, not the whole list.
                    _usersList = getListResponse.user_information;
                    if (_usersList != null)
                    {
                        _tempUsers.AddRange(getListResponse.user_information);

                        foreach (UserEntry userEntry in getListResponse.user_information)
                        {
                            // The converter returns null only for a null entry, which is then
                            // skipped.
                            UserValueFull user = this.UserEntryToUserValueNoResult(userEntry);
                            if (user == null) continue;

                            // The account the controller is logged in with is flagged as default
                            // admin.
                            if (user.UserLogin.Equals(currentLoginUser.UserLogin))
                            {
                                user.IsDefaultAdmin = true;
                            }

                            userList.AddUser(user);
                        }
                    }

                    // END leaves the loop only after its own page has been processed, so entries
                    // sent along with END are kept.
                    if (getListResponse.result == RESULT_CODE_TYPE.END)
                    {
                        break;
                    }
                }

                Logger.Value.LogDebug("BRAVALIAUserController.GetUserList(): List was gotten. " +
                                      "Try to destroy enumeration");

                // Releasing the enumeration is best effort. A failure is logged and the list is
                // still returned.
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
                        $"BRAVALIAUserController.GetUserList(): Exception caught: {exc}");
                }

                Logger.Value.LogDebug("BRAVALIAUserController.GetUserList(): Finished");
                return userList;
            }
            catch (Exception exc)
            {
                Logger.Value.LogError($"BRAVALIAUserController.GetUserList(): Exception caught: {exc}");
                // Controller exceptions propagate unchanged; anything else becomes UnknownError.
                if (exc is UserControllerException)
                    throw;
                throw new UserOperatorException(OperationStatusInfo.UnknownError);
            }
            finally
            {
                // Runs on return and on throw, so the token is released either way.
                Logout();
            }
        }

        /// <inheritdoc />
        public override List<UserOperationResult> AddUsers(UserValue[] users)
        {
            Logger.Value.LogDebug("BRAVALIAUserController.AddUsers(): Started");
            // Collects the AlreadyRegistered entries found here followed by the results of
            // AddUsersToDevice.
            var res = new List<UserOperationResult>();

            // Clears the cache so the full-list path below works only from freshly fetched data.
            _usersList = null;

            List<UserEntry> usersToAdd = new List<UserEntry>();

            try
            {
                Login();

                Logger.Value.LogDebug(
                    "BRAVALIAUserController.AddUsers(): Find users that exist on device");

                // -1 stands for an unknown count. Both paths replace it, though
                // GetUsersCountNoLogin can itself return -1.
                int existUsersCount = -1;


                // If there are more than 20 users in 'users',
                // it is faster to get all the users from device
                // and then check if some of them exist
                if (users.Length > 20 || userModel.MaxUsers <= 20)
                {
                    // This path is taken when more than 20 users are submitted or the device holds
                    // at most 20. Example: 30 users on a 100-user device, or 5 users on a 20-user
                    // device, come here. 5 users on a 100-user device take the per-user search
                    // below.
                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.AddUsers(): User count > 20. use GetUserListNoResult");
                    // Fills _usersList with the device's non-administrator entries. A failure
                    // throws and lands in the outer catch.
                    GetUserListNoResult();

                    // Counts only the entries left in _usersList, so administrator-type entries
                    // are not included.
                    existUsersCount = _usersList.Length;

                    foreach (var userValue in users)
                    {
                        bool exist = false;

                        foreach (var userEntry in _usersList)
                        {
                            // Matching here uses the exact login name only. Auth type and domain
                            // are not compared on this path, unlike the per-user search below.
                            if (userEntry.login_user_name == userValue.UserLogin)
                            {
                                exist = true;

                                UserOperationResult userRes;

                                userRes = new UserOperationResult(false, OperationStatusInfo.AlreadyRegistered,
                                    userValue.UserLogin, false);

                                // A duplicate is reported as AlreadyRegistered and not sent to the
                                // device.
                                res.Add(userRes);
                                break;
                            }
                        }

                        if (!exist)
                        {
                            usersToAdd.Add(UserValueToUserEntry(userValue));
                        }
                    }
                }
                // If user already registered this device, we should return "already registered"
                else
                {
                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.AddUsers(): User count <= 20. use search_user_information_by_login_user_name");
                    foreach (var userValue in users)
                    {
                        try
                        {
                            // GetUserEntry searches by login, auth type and domain. When there is
                            // no match it throws UserNotFound instead of returning null.
                            var userEntry =
                                GetUserEntry(userValue.UserLogin, userValue.UserAuthType, userValue.UserDomainName);
                            if (userEntry != null)
                            {
                                // a user with the login name already exists in this machine.
                                UserOperationResult operationResult;
                                operationResult = new UserOperationResult(false,
                                    OperationStatusInfo.AlreadyRegistered, userValue.UserLogin, false);
                                res.Add(operationResult);
                                continue;
                            }

                            // search user ok, not found.
                            usersToAdd.Add(UserValueToUserEntry(userValue));
                        }
                        catch (UserControllerException e)
                        {
                            // UserNotFound is the normal outcome for a new user, so the user is
                            // queued for adding.
                            if (e is UserOperatorException && e.Error == OperationStatusInfo.UserNotFound)
                            {
                                // User not found by login name means it's OK and we can add it -> prepare the object.
                                usersToAdd.Add(UserValueToUserEntry(userValue));
                                continue;
                            }

                            // Exception is not well known. Rethrow it.
                            Logger.Value.LogError($"BRAVALIAUserController.AddUsers(): " +
                                                  $"UserControllerException caught: {e}");
                            // Any other controller error aborts the loop and reaches the outer
                            // catch.
                            throw e;
                        }
                    }

                    // Read after the searches. GetUsersCountNoLogin reports the device count minus
                    // one, or -1 when the count cannot be read.
                    existUsersCount = GetUsersCountNoLogin();

                }

                // Only the users found to be free are sent; their results follow the
                // AlreadyRegistered entries.
                var users2 = AddUsersToDevice(usersToAdd, existUsersCount);

                res.AddRange(users2);
            }
            catch (Exception exc)
            {
                Logger.Value.LogError($"BRAVALIAUserController.AddUsers(): Exception caught: {exc}");
                UserOperationResult operationResult;

                // A failure keeps the results gathered so far and appends one entry with an empty
                // login.
                operationResult = new UserOperationResult(false, OperationStatusInfo.UnknownError, string.Empty, false);

                if (exc is UserControllerException)
                {
                    // The exception message must be the name of an OperationStatusInfo member,
                    // because Enum.Parse throws otherwise. That throw would leave the method after
                    // the finally block runs.
                    operationResult.Reason = (OperationStatusInfo) Enum.Parse(typeof(OperationStatusInfo), exc.Message);
                }

                res.Add(operationResult);
            }
            finally
            {
                // Runs on every path once the try has been entered, including failures of Login
                // itself.
                Logout();
            }

            return res;
        }

        /// <summary>
        /// Changes the caller's UserValue objects: a default operation that the device cannot offer
        /// is cleared so that it is not sent.
        /// </summary>
        private void SetCorrectDefaultOperations(UserValue[] users)
        {
            Logger.Value.LogInformation(
                "BRAVALIAUserController.SetCorrectDefaultOperations(): users.count = {0}",
                users.Length);

            foreach (UserValue userValue in users)
            {
                if (!IsCrrectDefaultOperation(userValue))
                {
                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.SetCorrectDefaultOperations(): {0} user has invalid default operation - {1}",
                        userValue.UserLogin, userValue.UserDefaultOperation);

                    // Example: on a device without a fax board the constructor removed "FAX" from
                    // AllOperations, so a user whose default operation is "FAX" ends up with null.
                    userValue.UserDefaultOperation = null;
                }
            }
        }

        private bool IsCrrectDefaultOperation(UserValue userValue)
        {
            // Empty values pass. A null AllOperations, as after a creator call or when the model
            // has no default-operation field, accepts any value.
            return string.IsNullOrEmpty(userValue.UserDefaultOperation) ||
                   AllOperations == null ||
                   AllOperations.Contains(userValue.UserDefaultOperation);
        }
        

        /// <inheritdoc />
        public override List<UserOperationResult> AddOrUpdateUser(UserValue[] users)
        {
            Logger.Value.LogDebug("BRAVALIAUserController.SetUsers(): Started");
            // users may be null in this log line.
            Logger.Value.LogInformation("BRAVALIAUserController.SetUsers(): users.count = {0}", users?.Length ?? 0);

            var res = new List<UserOperationResult>();

            // Runs before Login, so the check uses the operation list gathered in the constructor.
            SetCorrectDefaultOperations(users);

            // Clears the cache; GetUserListNoResult below refills it.
            _usersList = null;

            int existUsersCount;
            List<UserEntry> newUsersList = new List<UserEntry>();
            List<UserEntry> usersToEdit = new List<UserEntry>();

            try
            {
                Login();

                Logger.Value.LogInformation(
                    "BRAVALIAUserController.SetUsers(): Find users that exist on device");

                // always get all users, then check each name whether exist
                GetUserListNoResult();

                // Set when the request includes the logged-in account. That account is held back
                // and sent as the last update.
                UserEntry userEntryOfCurrLoginUser = null;
                // Step3 - prepare new users
                if (userModel.MaxUsers == 1)
                {
                    // Single-user device: the first submitted user takes over the id of the one
                    // device entry and is forced to authority 1, so it becomes an update. This
                    // needs at least one submitted user and one entry in _usersList; otherwise the
                    // indexer throws and the outer catch reports it.
                    Logger.Value.LogInformation("BRAVALIAUserController.SetUsers(): userModel.MaxUsers = 1");
                    // device supports only one user -> device will be cleared on previous step;
                    // store the existing device user
                    existUsersCount = _usersList.Length;
                    UserValue currUserValue = users[0];
                    UserEntry userEntry = _usersList[0];
                    currUserValue.UserAuthority = 1;
                        
                    // store data for current login user to add
                    userEntryOfCurrLoginUser = UserValueToUserEntry(currUserValue);
                    // The id and idSpecified make the update change the existing record instead of
                    // naming a new one.
                    userEntryOfCurrLoginUser.id = userEntry.id;
                    userEntryOfCurrLoginUser.idSpecified = true;

                    // log error messages for users specified in request, but cannot be added
                    for (int i = 1; i < users.Length; i++)
                    {
                        Logger.Value.LogInformation(
                            $"BRAVALIAUserController.SetUsers(): user skipped = {users[i].UserLogin} as max number of users on device (1) is reached");
                        var operationResult = new UserOperationResult(false,
                            OperationStatusInfo.MaxNumberOfUsersOnDeviceReached, users[i].UserLogin, false);
                        res.Add(operationResult);
                    }
                    
                }
                else if (users.Length > 20 || userModel.MaxUsers <= 20)
                {
                    // Same size rule as in AddUsers.
                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.SetUsers(): User count > 20 || userModel.MaxUsers <= 20. use GetUserListNoResult");
                    GetUserListNoResult();
                    // On a two-user device only device-authenticated entries count toward the
                    // limit. Example: one device user and one network user on the device give
                    // existUsersCount 1.
                    if (userModel.MaxUsers == 2)
                    {
                        // The device supports only two users at a time.
                        existUsersCount = _usersList.Where(x => x.authentication_information == AUTHENTICATION_INFORMATION_TYPE.device).Count();
                    }
                    else
                    {
                        existUsersCount = _usersList.Length;
                    }

                    foreach (var userValue in users)
                    {
                        bool exist = false;

                        foreach (var userEntry in _usersList)
                        {
                            if (userEntry.login_user_name == userValue.UserLogin)
                            {
                                exist = true;
                                // The logged-in account is forced to administrator authority and
                                // held back. This branch has no break, so the scan of _usersList
                                // continues.
                                if (userValue.UserLogin.Equals(currentLoginUser.UserLogin))
                                {
                                    userValue.UserAuthority = 1;
                                    // store data for current login user to add
                                    userEntryOfCurrLoginUser = UserValueToUserEntry(userValue);
                                    userEntryOfCurrLoginUser.id = userEntry.id;
                                    userEntryOfCurrLoginUser.idSpecified = true;
                                }
                                else
                                {
                                    // Other matches become updates that reuse the device id.
                                    UserEntry uEntry = UserValueToUserEntry(userValue);
                                    uEntry.id = userEntry.id;
                                    uEntry.idSpecified = true;

                                    usersToEdit.Add(uEntry);
                                    break;
                                }
                            }
                        }

                        if (!exist)
                        {
                            // No login match means the user is new.
                            newUsersList.Add(UserValueToUserEntry(userValue));
                        }
                    }
                }
                // If user already registered this device, we should return "already registered"
                else
                {
                    Logger.Value.LogInformation(
                        "BRAVALIAUserController.SetUsers(): User count <= 20. use search_user_information_by_login_user_name");
                    // Read before the searches. GetUsersCountNoLogin returns the device count
                    // minus one, or -1.
                    existUsersCount = GetUsersCountNoLogin();

                    foreach (var userValue in users)
                    {
                        try
                        {
                            // GetUserEntry throws UserNotFound instead of returning null when the
                            // login is free.
                            var userEntry =
                                GetUserEntry(userValue.UserLogin, userValue.UserAuthType, userValue.UserDomainName);
                            if (userEntry != null)
                            {
                                // This user already exists -> modify the existing one instead of reporting an error.
                                if (userValue.UserLogin.Equals(currentLoginUser.UserLogin))
                                {
                                    // store data for current login user to add
                                    userValue.UserAuthority = 1;
                                    userEntryOfCurrLoginUser = UserValueToUserEntry(userValue);
                                    userEntryOfCurrLoginUser.id = userEntry.id;
                                    userEntryOfCurrLoginUser.idSpecified = true;
                                }
                                else
                                {
                                    UserEntry uEntry = UserValueToUserEntry(userValue);
                                    uEntry.id = userEntry.id;
                                    uEntry.idSpecified = true;

                                    // if a user with the login name already exists -> we will modify it later
                                    usersToEdit.Add(uEntry);
                                }

                                continue;
                            }

                            // search user ok, not found.
                            newUsersList.Add(UserValueToUserEntry(userValue));
                        }
                        catch (UserControllerException e)
                        {
                            if (e is UserOperatorException && e.Error == OperationStatusInfo.UserNotFound)
                            {
                                // OK, we should add this user -> prepare the object.
                                newUsersList.Add(UserValueToUserEntry(userValue));
                                continue;
                            }

                            // Exception is not well known. Rethrow it.
                            Logger.Value.LogError($"BRAVALIAUserController.SetUsers(): Exception caught: {e}");
                            // Any other error is rethrown with the same Error code and ends the
                            // whole request in the outer catch.
                            throw new UserOperatorException(e.Error);
                        }
                    }
                }

                // store data for current login user to add
                if (userEntryOfCurrLoginUser != null)
                {
                    // Appended at the end, so the logged-in account is updated after the other
                    // users.
                    usersToEdit.Add(userEntryOfCurrLoginUser);
                }

                //check user count before editing
                List<UserEntry> emptyUsersList = new List<UserEntry>();
                // New users are added first, limited by existUsersCount and MaxUsers, and their
                // results come before the update results.
                var users2 = AddUsersToDevice(newUsersList, existUsersCount);

                res.AddRange(users2);


                Logger.Value.LogDebug("BRAVALIAUserController.SetUsers(): Try edit exist users");

                emptyUsersList = new List<UserEntry>();
                // Updates go out in batches of _cMaxUsersInOneTransaction (50). Example: 120
                // updates are sent as 50, 50 and 20.
                for (int i = 0; i < usersToEdit.Count; i++)
                {
                    emptyUsersList.Add(usersToEdit[i]);

                    if (emptyUsersList.Count == _cMaxUsersInOneTransaction || i == usersToEdit.Count - 1)
                    {
                        UserOperationResult tempRes;

                        // A single update call covers the batch, so every user in it gets the same
                        // result.
                        tempRes = new UserOperationResult(true, OperationStatusInfo.OK, string.Empty, true);

                        update_user_informationResponse updateRespounse =
                            _service.update_user_information(emptyUsersList.ToArray());
                        if (updateRespounse.result != RESULT_CODE_TYPE.OK)
                        {
                            Logger.Value.LogError(
                                $"BRAVALIAUserController.SetUsers(): updateRespounse.result = {updateRespounse.result}");
                            tempRes.Result = false;
                            // The failure status is derived from the whole response, not per user.
                            tempRes.Reason = OperationStatusMapper.ToOperationStatus(updateRespounse);
                        }

                        foreach (var userEntryForEdit in emptyUsersList)
                        {
                            UserOperationResult operRes =
                                new UserOperationResult(tempRes.Result, tempRes.Reason,
                                    userEntryForEdit.login_user_name, true);

                            res.Add(operRes);
                        }

                        // Starts the next batch.
                        emptyUsersList = new List<UserEntry>();
                    }
                }

                Logger.Value.LogDebug("BRAVALIAUserController.SetUsers(): Finished");
            }
            catch (Exception exc)
            {
                Logger.Value.LogError($"BRAVALIAUserController.SetUsers(): Exception caught: {exc}");
                UserOperationResult operationResult;

                // One failure entry with an empty login is appended to the results gathered so
                // far.
                operationResult = new UserOperationResult(false, OperationStatusInfo.UnknownError, string.Empty, false);

                if (exc is UserControllerException)
                {
                    // Same Enum.Parse rule as in AddUsers: the message must name an
                    // OperationStatusInfo member.
                    operationResult.Reason = (OperationStatusInfo) Enum.Parse(typeof(OperationStatusInfo), exc.Message);
                }

                res.Add(operationResult);
            }
            finally
            {
                Logout();
            }

            return res;
        }

        /// <inheritdoc />
        public override OperationStatusInfo RemoveUser
            (UserValue user)
        {
            // Step2. Start transaction

            if (user == null)
            {
                Logger.Value.LogError($"BRAVALIAUserController.RemoveUser(): user == null");
                // Checked before Login, so no device call is made.
                return OperationStatusInfo.UserNotSpecified;
            }

            Logger.Value.LogDebug("BRAVALIAUserController.RemoveUser(): Started");

            Logger.Value.LogInformation(
                "BRAVALIAUserController.RemoveUser(): UserValue to RemoveUser:",
                user.UserLogin);
            // Clears the cache; this method looks the user up on the device directly.
            _usersList = null;


            try
            {
                Login();

                // Step3. Logic

                UserEntry userEntry;

                Logger.Value.LogDebug("BRAVALIAUserController.RemoveUser(): Try to get user");

                try
                {
                    // Matches by login, auth type and domain. A missing user throws UserNotFound,
                    // which the catch below returns as a status.
                    userEntry = GetUserEntry(user.UserLogin, user.UserAuthType, user.UserDomainName);
                    if (userEntry == null)
                    {
                        Logger.Value.LogError($"BRAVALIAUserController.RemoveUser(): userEntry == null");
                        return OperationStatusInfo.UserNotFound;
                    }

                    // Plugin users are refused.
                    if (userEntry.user_type == USER_TYPE.plugin)
                    {
                        return OperationStatusInfo.NotAllowedToRemovePluginUser;
                    }

                    // Refuses to delete the administrator account that the controller itself is
                    // logged in with.
                    if (userEntry.access_level == ACCESS_LEVEL_TYPE.administrator &&
                        userEntry.login_user_name == currentLoginUser.UserLogin)
                        return OperationStatusInfo.CollidingUsers;
                }
                catch (Exception exc)
                {
                    if (exc is UserControllerException)
                    {
                        Logger.Value.LogError(
                            $"BRAVALIAUserController.RemoveUser(): UserControllerException caught: {exc}");
                        // Controller errors are returned as their status code instead of being
                        // thrown.
                        return (exc as UserControllerException).Error;
                    }

                    // Exception is not well known. Return UnknownError.
                    Logger.Value.LogError($"BRAVALIAUserController.RemoveUser(): Exception caught: {exc}");
                    return OperationStatusInfo.UnknownError;
                }

                Logger.Value.LogInformation(
                    "BRAVALIAUserController.RemoveUser(): User has found. Try to remove user.");

                // Deletes by the device id of the entry found above.
                delete_user_informationResponse deleteResponse =
                    _service.delete_user_information(new int[] {userEntry.id});
                if (deleteResponse.result != RESULT_CODE_TYPE.OK)
                {
                    Logger.Value.LogError(
                        $"BRAVALIAUserController.RemoveUser(): deleteResponse.result = {deleteResponse.result}");
                    // A non-OK delete is reported as UnknownError.
                    return OperationStatusInfo.UnknownError;
                }

                Logger.Value.LogDebug("BRAVALIAUserController.RemoveUser(): Finished");
            }
            catch (Exception exc)
            {
                Logger.Value.LogError($"BRAVALIAUserController.RemoveUser(): Exception caught: {exc}");
                if (exc is UserControllerException)
                {
                    return (exc as UserControllerException).Error;
                }

                return OperationStatusInfo.UnknownError;
            }
            finally
            {
                Logout();
            }

            // Returns inside the try also pass through the finally block above, so every path
            // after the null check logs out.
            return OperationStatusInfo.OK;
        }

        /// <inheritdoc />
        public override OperationStatusInfo EditUser(UserValue user)
        {
            if (user == null)
            {
                Logger.Value.LogError($"BRAVALIAUserController.EditUser(): user == null");
                return OperationStatusInfo.UserNotSpecified;
            }

            Logger.Value.LogDebug("BRAVALIAUserController.EditUser(): Started");

            Logger.Value.LogInformation(
                "BRAVALIAUserController.EditUser(): UserValue to edit: {0}",
                user);

            // Clears the cache; lookups here go to the device directly.
            _usersList = null;

            try
            {
                Login();

                Logger.Value.LogDebug("BRAVALIAUserController.EditUser(): Try to get user.");
                UserEntry userEntry;
                UserEntry updatedUser;
                update_user_informationResponse updateRespounse;

                try
                {
                    // The existing entry supplies the id and, when the password is unchanged, the
                    // stored password.
                    userEntry = GetUserEntry(user.UserLogin, user.UserAuthType, user.UserDomainName);
                    if (userEntry == null)
                    {
                        Logger.Value.LogError($"BRAVALIAUserController.EditUser(): userEntry == null");
                        return OperationStatusInfo.UserNotFound;
                    }
                }
                catch (Exception exc)
                {
                    Logger.Value.LogError($"BRAVALIAUserController.EditUser(): Exception caught: {exc}");
                    if (exc is UserControllerException)
                    {
                        return (exc as UserControllerException).Error;
                    }

                    // Exception is not well known. Return UnknownError.
                    return OperationStatusInfo.UnknownError;
                }

                Logger.Value.LogInformation(
                    $"BRAVALIAUserController.EditUser(): User has found. Check is new login available.");

                // A rename is checked first: the new login must not already exist with the same
                // auth type and domain.
                if (!string.IsNullOrEmpty(user.UserNewLogin))
                {
                    try
                    {
                        var tempUserEntry = GetUserEntry(user.UserNewLogin, user.UserAuthType, user.UserDomainName);
                        if (tempUserEntry != null)
                        {
                            Logger.Value.LogError($"BRAVALIAUserController.EditUser(): tempUserEntry != null");
                            return OperationStatusInfo.AlreadyRegistered;
                        }
                    }
                    catch (UserControllerException e)
                    {
                        // UserNotFound for the new name means it is free, and the edit continues.
                        if (e is UserOperatorException && e.Error == OperationStatusInfo.UserNotFound)
                        {
                            // OK, we can add this user -> go ahead.
                            Logger.Value.LogError(
                                $"BRAVALIAUserController.EditUser(): UserOperatorException caught: {e}");
                        }
                        else
                        {
                            // Exception is not well known. Return UnknownError.
                            Logger.Value.LogError($"BRAVALIAUserController.EditUser(): Exception caught: {e}");
                            // Other lookup errors end the edit with their status.
                            return e.Error;
                        }
                    }
                }

                Logger.Value.LogDebug(
                    "BRAVALIAUserController.EditUser: New login is available. Try to edit user user.");

                // UserValueToUserEntry writes UserNewLogin as login_user_name when it is set, so
                // the update also performs the rename.
                updatedUser = UserValueToUserEntry(user);
                // The existing id makes update_user_information change this entry.
                updatedUser.id = userEntry.id;
                updatedUser.idSpecified = true;
                if (!user.IsChangePassword)
                {
                    // The converter writes a password only when IsChangePassword is true;
                    // otherwise the password read from the device is sent back unchanged.
                    updatedUser.login_user_password = userEntry.login_user_password;
                }

                updateRespounse = _service.update_user_information(new UserEntry[] {updatedUser});
                if (updateRespounse.result != RESULT_CODE_TYPE.OK)
                {
                    Logger.Value.LogError(
                        $"BRAVALIAUserController.EditUser(): updateRespounse.result = {updateRespounse.result}");

                    switch (updateRespounse.result)
                    {
                        // Maps the first error entry: USER_NUMBER_OVERFLOW gets its own status,
                        // and other codes become UnknownError.
                        case RESULT_CODE_TYPE.OK_BUT_FUNCTION_LIMITED:
                            return GetStatusByErrorInformation(updateRespounse.error_information);
                        case RESULT_CODE_TYPE.ERROR_ETC:
                            // ERROR_ETC is reported as invalid user data; any other non-OK result
                            // is UnknownError.
                            return OperationStatusInfo.InvalidUserData;
                        default:
                            return OperationStatusInfo.UnknownError;
                    }
                }

                Logger.Value.LogDebug("BRAVALIAUserController.EditUser: EditUser finished.");
            }
            catch (Exception exc)
            {
                Logger.Value.LogError($"BRAVALIAUserController.EditUser(): Exception caught: {exc}");
                if (exc is UserControllerException)
                {
                    return (exc as UserControllerException).Error;
                }

                return OperationStatusInfo.UnknownError;
            }
            finally
            {
                Logout();
            }

            // Reached only when the update returned OK.
            return OperationStatusInfo.OK;
        }



        /// <inheritdoc />
        public override List<AccountValue> GetAccountCodes()
        {
            // The device's accounts are collected here, and a fixed "Other" entry is appended
            // after them unless a controller exception is rethrown.
            List<AccountValue> retVal = new List<AccountValue>();
            try
            {
                // A new accounting proxy is created on each call and pointed at the configured
                // endpoint with the same literal replacement as InitService.
                var aam = new AccountManagementService();

                aam.Url = aam.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
                aam.Timeout = _soapParams.SoapTimeout;
                Login();
                // Login puts the token only on the user-list and simple-login services, so it is
                // copied to this proxy by hand.
                aam.UserToken = _service.UserToken;

                // Get the account numbers.
                var enumerationRequest = new create_account_information_enumerationRequest()
                {
                    number = 0
                };
                var enumerationResponse = aam.create_account_information_enumeration(enumerationRequest);

                // Get the accounts.
                var listRequest = new get_account_information_listRequest { enumeration = enumerationResponse.enumeration };
                // The first page is requested before the loop; later pages are requested at the
                // end of each pass.
                var listResponse = aam.get_account_information_list(listRequest);
                while (true)
                {
                    // INVALID_TOKEN logs in again and retries the request once; a token that is
                    // still invalid is then handled as an error below.
                    if (listResponse.result == AccountingManagement.RESULT_CODE_TYPE.INVALID_TOKEN)
                    {
                        Logout();
                        Login();
                        // The new token is copied again, because Login updates only _service and
                        // _simpleLoginsService.
                        aam.UserToken = _service.UserToken;
                        listResponse = aam.get_account_information_list(listRequest);
                    }

                    if (listResponse.result != AccountingManagement.RESULT_CODE_TYPE.OK &&
                        listResponse.result != AccountingManagement.RESULT_CODE_TYPE.END)
                    {
                        Logger.Value.LogError(
                            $"BRAVALIAUserController.GetAccountCodesExceprion(): listResponse.result = {listResponse.result}");
                        // Leaves the loop and keeps the accounts already read; the enumeration is
                        // still destroyed.
                        break;
                    }

                    if (listResponse.account_information != null)
                    {
                        foreach (var account in listResponse.account_information)
                        {
                            // A malformed entry, for example one whose group is null, throws here
                            // and is skipped.
                            try
                            {
                                // The device's own "OTHER" group is dropped because a fixed
                                // "Other" entry is appended at the end.
                                if (account.group.code.Equals("OTHER"))
                                {
                                    continue;
                                }

                                retVal.Add(
                                    new AccountValue(account.group.code, account.group.name));
                            }
                            catch
                            {
                            }
                        }
                    }

                    // END stops after its own page has been processed.
                    if (listResponse.result == AccountingManagement.RESULT_CODE_TYPE.END)
                    {
                        break;
                    }

                    listResponse = aam.get_account_information_list(listRequest);
                }

                // Destroy the enumeration.
                var destroyEnumerationRequest = new destroy_account_information_enumerationRequest()
                {
                    enumeration = enumerationResponse.enumeration
                };
                // A failure here reaches the outer catch.
                aam.destroy_account_information_enumeration(destroyEnumerationRequest);
            }
            catch (Exception e)
            {
                // Only controller exceptions leave the method. Other failures are swallowed, and
                // the accounts read so far are returned.
                if (e is UserControllerException)
                {
                    throw;
                }
            }
            finally
            {
                Logout();
            }

            // Insert new value
            retVal.Add(
                new AccountValue("Other", "Other"));

            // Example: device groups "01", "02" and "OTHER" give "01", "02" and "Other".
            return retVal;
        }


        /// <inheritdoc />
        public override void ClearUsers()
        {
            Logger.Value.LogDebug("BRAVALIAUserController.ClearUsers(): Started");


            // Ids are collected during the read and deleted afterwards, once the enumeration has
            // been released.
            List<int> userIds = new List<int>();

            try
            {
                Login();
                Logger.Value.LogDebug("BRAVALIAUserController.ClearUsers(): Get enumerationRequest");
                create_user_information_enumerationRequest enumerationRequest =
                    new create_user_information_enumerationRequest();
                // Same page size as the other user enumerations.
                enumerationRequest.number = _cMaxUsersInOneTransaction;
                create_user_information_enumerationResponse enumerationResponse =
                    _service.create_user_information_enumeration(enumerationRequest);
                if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    Logger.Value.LogError(
                        $"BRAVALIAUserController.ClearUsers(): enumerationResponse.result = {enumerationResponse.result}");
                    // Any non-OK result is UnknownError here; there is no separate
                    // FUNCTION_NOT_AVAILABLE case.
                    throw new UserOperatorException(OperationStatusInfo.UnknownError);
                }

                Logger.Value.LogDebug("BRAVALIAUserController.ClearUsers(): Get getListResponse");
                while (true)
                {
                    get_user_information_listRequest getListRequest = new get_user_information_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    get_user_information_listResponse getListResponse =
                        _service.get_user_information_list(getListRequest);
                    // NO_INFORMATION pages are skipped and the loop asks again. It ends only on
                    // END or an error.
                    if (getListResponse.result != RESULT_CODE_TYPE.NO_INFORMATION)
                    {
                        if (getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.END)
                        {
                            Logger.Value.LogError(
                                $"BRAVALIAUserController.ClearUsers(): getListResponse.result = {getListResponse.result}");
                            throw new UserOperatorException(OperationStatusInfo.UnknownError);
                        }

                        // _usersList ends up holding the last page's array.
                        _usersList = getListResponse.user_information;
                        // A null page is treated as empty.
                        foreach (UserEntry userEntry in getListResponse.user_information ?? Array.Empty<UserEntry>())
                        {
                            // Administrator and plugin entries and the logged-in account are kept;
                            // every other entry is marked for deletion.
                            if (userEntry.user_type != USER_TYPE.administrator &&
                                userEntry.user_type != USER_TYPE.plugin &&
                                userEntry.login_user_name != currentLoginUser.UserLogin)
                            {
                                userIds.Add(userEntry.id);
                            }
                        }

                        if (getListResponse.result == RESULT_CODE_TYPE.END)
                        {
                            break;
                        }
                    }
                }

                Logger.Value.LogDebug("BRAVALIAUserController.ClearUsers(): List was gotten. " +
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
                        $"BRAVALIAUserController.ClearUsers(): Exception caught: {exc}");
                }

                Logger.Value.LogDebug("BRAVALIAUserController.ClearUsers(): Finished");
            }
            catch (Exception exc)
            {
                // This path rethrows before the second phase, so it logs out here; the finally of
                // the second try is not reached.
                Logout();

                Logger.Value.LogError($"BRAVALIAUserController.ClearUsers(): Exception caught: {exc}");
                if (exc is UserControllerException)
                    throw;
                throw new UserOperatorException(OperationStatusInfo.UnknownError);
            }

            try
            {
                // Uses the session opened above. Deletion errors are only logged, so the method
                // returns normally even when some users were not removed.
                RemoveUsersByIDs(userIds);
            }
            catch (Exception exc)
            {
                Logger.Value.LogError($"BRAVALIAUserController.ClearUsers(): Exception caught: {exc}");
            }
            finally
            {
                // Closes the session opened by the first phase.
                Logout();
            }
        }

        #endregion

        #region UserProperties

        /// <summary>
        /// Getter для свойства AllLanguages.
        /// </summary>
        public override List<string> AllLanguages
        {
            // Null after a creator call or when the model has no UserLanguage field.
            get { return _allLanguages; }
        }

        /// <summary>
        /// Getter для свойства AllOperations.
        /// </summary>
        public override List<string> AllOperations
        {
            // Already trimmed by the device probes in the constructor; null after a creator call
            // or when the model has no default-operation field.
            get { return _allOperations; }
        }

        /// <summary>
        /// "ID Card Authentication" option must be closed if "Keyboard Login" option is closed.
        /// </summary>
        public override bool IsIdCardActivated
        {
            // Set in the constructor from the keyboard login property.
            get { return isIdCardActivated; }
        }

        /// <summary>
        /// Check FAX board is installed.
        /// </summary>
        public override bool IsFaxBoardInstalled
        {
            // Set in the constructor from the fax board property.
            get { return isFaxBoardInstalled; }
        }

        /// <summary>
        /// True for creator calls; otherwise taken from the device's hard disk property.
        /// </summary>
        public override bool SupportHardDisk => SupportHardDisks;

        #endregion

        #region Simple Logins

        /// <summary>
        /// Число простых входов.
        /// </summary>
        public override int GetSimpleLoginsCount()
        {
            Logger.Value.LogDebug("BRAVALIAUserController.GetSimpleLoginsCount(): Started");
            try
            {
                // Uses _simpleLoginsService, which InitService creates only when the model
                // supports simple logins. Any failure is reported as -1.
                Login();

                get_simple_login_information_countRequest request = new get_simple_login_information_countRequest();
                get_simple_login_information_countResponse result =
                    _simpleLoginsService.get_simple_login_information_count(request);
                Logger.Value.LogInformation(
                    "BRAVALIAUserController.GetSimpleLoginsCount(): response.result = {0}, response.count = {1}",
                    result.result, result.count);
                if (result.result == AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK &&
                    result.countSpecified)
                {
                    // Needs both an OK result and a specified count.
                    return result.count;
                }

                // -1 marks an unknown count.
                return -1;
            }
            catch (Exception e)
            {
                Logger.Value.LogError("BRAVALIAUserController.GetSimpleLoginsCount(): Exception caught: {0}", e);
                return -1;
            }
            finally
            {
                Logout();
            }
        }

        /// <summary>
        /// Список простых входов.
        /// </summary>
        public override List<SimpleLoginValue> GetSimpleLoginList(UserControllerResultDelegate callback)
        {
            Logger.Value.LogDebug("BRAVALIAUserController.GetSimpleLoginList(): Started");
            // Clears the cancel flag. CancelCurrentOperation sets it, and the checks below then
            // return the keys read so far.
            _disableConnection = false;
            List<SimpleLoginValue> result = new List<SimpleLoginValue>();
            try
            {
                Login();
                if (_disableConnection)
                {
                    // The finally block still logs out.
                    return result;
                }

                Logger.Value.LogInformation("BRAVALIAUserController.GetSimpleLoginList(): Get enumerationRequest");
                create_simple_login_information_enumerationRequest enumerationRequest =
                    new create_simple_login_information_enumerationRequest {number = _cMaxsimpleLoginsNumInOneTransaction};
                create_simple_login_information_enumerationResponse enumerationResponse =
                    _simpleLoginsService.create_simple_login_information_enumeration(enumerationRequest);
                if (enumerationResponse.result != AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK)
                {
                    Logger.Value.LogError(
                        "BRAVALIAUserController.GetSimpleLoginList(): enumerationResponse.result = {0}",
                        enumerationResponse.result);
                    throw new UserOperatorException(OperationStatusInfo.UnknownError);
                }

                Logger.Value.LogDebug("BRAVALIAUserController.GetSimpleLoginList(): Get getListResponse");

                while (true)
                {
                    if (_disableConnection)
                    {
                        // Cancellation is checked between pages, and the partial list is returned.
                        return result;
                    }

                    get_simple_login_information_listRequest getListRequest =
                        new get_simple_login_information_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    get_simple_login_information_listResponse getListResponse =
                        _simpleLoginsService.get_simple_login_information_list(getListRequest);
                    // NO_INFORMATION pages are skipped and requested again.
                    if (getListResponse.result != AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.NO_INFORMATION)
                    {
                        Logger.Value.LogInformation(
                            "BRAVALIAUserController.GetSimpleLoginList(): getListResponse.result = {0}",
                            getListResponse.result);

                        if (getListResponse.result != AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK &&
                            getListResponse.result != AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.END)
                        {
                            // Any other result aborts with UnknownError.
                            throw new UserOperatorException(OperationStatusInfo.UnknownError);
                        }

                        if (_disableConnection)
                        {
                            return result;
                        }

                        if (getListResponse.information != null)
                        {
                            foreach (var simpleLoginEntry in getListResponse.information)
                            {
                                // Converts icon, mode, network name and password flag; local keys
                                // carry only a user id at this point.
                                var value = ConvertSimpleLoginEntryToValue(simpleLoginEntry);

                                if (simpleLoginEntry.authentication_mode == AuthenticationAuthorizationManagement.AUTHENTICATION_MODE_TYPE.local)
                                {
                                    // Local keys store the device user id. The login name comes
                                    // from _tempUsers, which GetUserList fills if it is still
                                    // null.
                                    var userEntry = GetUserEnrtyByIdFromCache(simpleLoginEntry.local_user_setting.id);
                                    if (userEntry == null)
                                    {
                                        Logger.Value.LogError("BRAVALIAUserController.GetSimpleLoginList(): could not find user with id = {0}", simpleLoginEntry.local_user_setting.id);
                                        // A key pointing to an unknown user aborts the whole read.
                                        throw new UserOperatorException(OperationStatusInfo.UnknownError);
                                    }
                                    if (userEntry.access_level == ACCESS_LEVEL_TYPE.machine_administrator)
                                    {
                                        // Keys bound to a machine_administrator account are
                                        // flagged.
                                        value.IsLocalDefaultAdmin = true;
                                    }

                                    value.LoginUserName = userEntry.login_user_name;
                                }

                                result.Add(value);

                                // When a callback is given, it receives each key as soon as it is
                                // converted, with Count 1; the returned list holds the same keys.
                                if (callback != null)
                                {
                                    var resultOfRead = new UserControllerResult();
                                    resultOfRead.Result = true;
                                    resultOfRead.SimpleLogin = value;
                                    resultOfRead.Count = 1;
                                    callback(this, resultOfRead);
                                }
                            }
                        }

                        if (getListResponse.result ==
                            AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.END)
                        {
                            break;
                        }
                    }
                }

                Logger.Value.LogInformation("BRAVALIAUserController.GetSimpleLoginList(): List was gotten. " +
                                            "try to destroy enumeration");

                // Best effort; a failure is logged and the list is still returned.
                try
                {
                    destroy_simple_login_information_enumerationRequest destroyEnumerationRequest =
                        new destroy_simple_login_information_enumerationRequest();
                    destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
                    _simpleLoginsService.destroy_simple_login_information_enumeration(destroyEnumerationRequest);
                }
                catch (Exception exc)
                {
                    Logger.Value.LogError(
                        "BRAVALIAUserController.GetSimpleLoginList(): Exception caught: {0}", exc);
                }

                Logger.Value.LogDebug("BRAVALIAUserController.GetSimpleLoginList(): Finished");
                return result;
            }
            catch (Exception exc)
            {
                Logger.Value.LogError("BRAVALIAUserController.GetSimpleLoginList(): Exception caught: {0}", exc);
                // Controller exceptions propagate unchanged; others become UnknownError.
                if (exc is UserControllerException)
                    throw;
                throw new UserOperatorException(OperationStatusInfo.UnknownError);
            }
            finally
            {
                Logout();
            }
        }

        /// <inheritdoc />
        public override void CancelCurrentOperation()
        {
            // Only sets the flag. The loops check it between device calls, so a request already
            // sent is not interrupted, and the next method that resets the flag clears the
            // request.
            _disableConnection = true;
        }

        /// <summary>
        /// Удаляет все простые входы.
        /// </summary>
        public override void ClearSimpleLogins()
        {
            Logger.Value.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Started");
            // The flag is reset here and again inside each of the two methods called below.
            _disableConnection = false;
            try
            {
                Logger.Value.LogDebug(
                    "BRAVALIAUserController.ClearSimpleLogins(): Getting all available simple logins on the device...");

                // Reads with its own Login and Logout and no callback.
                var simpleLogins = this.GetSimpleLoginList(null);

                Logger.Value.LogDebug(
                    "BRAVALIAUserController.ClearSimpleLogins(): Getting all available simple logins on the device ended");

                // A cancel during the read leaves the keys on the device.
                if (_disableConnection)
                {
                    Logger.Value.LogDebug(
                        "BRAVALIAUserController.ClearSimpleLogins(): Cancelled removing all simple logins from the device");
                }
                else
                {
                    Logger.Value.LogDebug(
                        "BRAVALIAUserController.ClearSimpleLogins(): Removing all simple logins from the device...");

                    // Without a callback a failed batch throws and stops the removal.
                    this.RemoveSingleLogins(simpleLogins.ToArray(), null);

                    Logger.Value.LogDebug(
                        "BRAVALIAUserController.ClearSimpleLogins(): Removing all simple logins from the device ended");
                }
            }
            catch (Exception exc)
            {
                Logger.Value.LogError("BRAVALIAUserController.ClearSimpleLogins(): Exception caught: {0}", exc);
                if (exc is UserControllerException)
                    throw;
                // Controller exceptions propagate unchanged; others become UnknownError.
                throw new UserOperatorException(OperationStatusInfo.UnknownError);
            }
            Logger.Value.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Finished");
        }

        /// <summary>
        /// Создает в устройстве простые входы, указанные пользователем.
        /// </summary>
        /// <param name="simpleLogins">Простые входы, указанные пользователем.</param>
        /// <param name="callback">callback.</param>
        /// <exception cref="UserControllerException">Ошибка работы контроллера пользователей.</exception>
        public override void AddSimpleLogins(SimpleLoginValue[] simpleLogins,
            UserControllerResultDelegate callback)
        {
            // Shares its implementation with EditSimpleLogins; true selects
            // add_simple_login_information.
            AddEditSimpleLogins(true, simpleLogins, callback);
        }

        /// <summary>
        /// Редактирует на устройстве простые входы, указанные пользователем.
        /// </summary>
        /// <param name="simpleLogins">Простые входы, указанные пользователем.</param>
        /// <param name="callback">callback.</param>
        /// <exception cref="UserControllerException">Ошибка работы контроллера пользователей.</exception>
        public override void EditSimpleLogins(SimpleLoginValue[] simpleLogins,
            UserControllerResultDelegate callback)
        {
            // false selects update_simple_login_information.
            AddEditSimpleLogins(false, simpleLogins, callback);
        }

        /// <summary>
        /// Удаляет на устройстве простые входы, указанные пользователем.
        /// </summary>
        /// <param name="simpleLogins">Простые входы, указанные пользователем.</param>
        /// <param name="callback">callback.</param>
        /// <exception cref="UserControllerException">Ошибка работы контроллера пользователей.</exception>
        public override void RemoveSingleLogins(SimpleLoginValue[] simpleLogins,
            UserControllerResultDelegate callback)
        {
            // A new call clears an earlier cancel request.
            _disableConnection = false;
            Logger.Value.LogDebug("BRAVALIAUserController.RemoveSingleLogins(): Started");

            List<int> ids;
            List<int> tmpList = new List<int>();
            Dictionary<int, SimpleLoginValue> simpleLoginValues = new Dictionary<int, SimpleLoginValue>();
            foreach (var simpleLoginValue in simpleLogins)
            {
                tmpList.Add(simpleLoginValue.Id);
                // Ids must be unique: a repeated id makes Dictionary.Add throw before Login. The
                // dictionary maps ids reported by the device back to the caller's objects.
                simpleLoginValues.Add(simpleLoginValue.Id, simpleLoginValue);
            }

            try
            {
                Login();

                // Batches are taken from the end of the list, at most 20 at a time. Example: 45
                // ids are sent as positions 25–44, then 5–24, then 0–4.
                while (tmpList.Count > 0)
                {
                    // Cancel is checked between batches; batches already deleted stay deleted.
                    if (_disableConnection)
                    {
                        break;
                    }

                    int count = 20;
                    if (tmpList.Count < count)
                    {
                        count = tmpList.Count;
                    }

                    ids = tmpList.GetRange(tmpList.Count - count, count);
                    tmpList.RemoveRange(tmpList.Count - count, count);

                    try
                    {
                        Logger.Value.LogDebug(
                            "BRAVALIAUserController.RemoveSingleLogins(): Try remove simpleLoginsPack...");

                        delete_simple_login_informationResponse dltRspns =
                            _simpleLoginsService.delete_simple_login_information(ids.ToArray());
                        Logger.Value.LogInformation(
                            $"BRAVALIAUserController.RemoveSingleLogins(): dltRspns.result = {dltRspns.result}");
                        if (callback == null)
                        {
                            // Without a callback a non-OK result throws. The batch catch rethrows
                            // it and the outer catch wraps it again.
                            if (dltRspns.result != AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK)
                            {
                                throw new UserOperatorException(OperationStatusInfo.UnknownError);
                            }
                        }
                        else
                        {
                            bool opResult = dltRspns.result == AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK;
                            // Stored as text and parsed back below; the value is either OK or
                            // UnknownError.
                            var allOpReason = opResult ? OperationStatusInfo.OK.ToString() : OperationStatusInfo.UnknownError.ToString();

                            if (dltRspns.error_information != null)
                            {
                                foreach (var errorInfo in dltRspns.error_information)
                                {
                                    UserControllerResult resultOfRead = new UserControllerResult();

                                    // SSDCNDK-84: Clear each error individually instead of whole operation fail.
                                    if (errorInfo.result == AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK)
                                    {
                                        // Entries the device reports with OK count as success even
                                        // when the overall result failed.
                                        resultOfRead.Result = true;
                                        resultOfRead.Reason = OperationStatusInfo.OK;
                                    }
                                    else
                                    {
                                        // Other entries share the overall result.
                                        resultOfRead.Result = opResult;
                                        resultOfRead.Reason = (OperationStatusInfo)Enum.Parse(
                                            typeof(OperationStatusInfo), allOpReason);
                                    }

                                    resultOfRead.Count = 1;
                                    // The id must be one of the requested ids; otherwise the
                                    // indexer throws KeyNotFoundException and the batch catch
                                    // reports the batch.
                                    resultOfRead.SimpleLogin = simpleLoginValues[errorInfo.information.id];
                                    // After this report the id is removed from ids, so the loop
                                    // below covers only keys the device did not list.
                                    callback(this, resultOfRead);

                                    // Remove error id from "ok" list
                                    ids.Remove(errorInfo.information.id);
                                }
                            }
                            
                            // Any other simple login is OK -> process it.
                            foreach (var okId in ids)
                            {
                                // Keys without their own entry get the overall result.
                                UserControllerResult resultOfRead = new UserControllerResult();
                                resultOfRead.Result = opResult;

                                resultOfRead.Reason = (OperationStatusInfo)Enum.Parse
                                    (
                                        typeof(OperationStatusInfo), allOpReason
                                    );
                                resultOfRead.Count = 1;
                                resultOfRead.SimpleLogin = simpleLoginValues[okId];
                                callback(this, resultOfRead);
                            }

                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Value.LogError("BRAVALIAUserController.RemoveSingleLogins(): Exception caught: {0}",
                            exc);
                        // The reason is taken from the exception message when it is a controller
                        // exception, so that message must name an OperationStatusInfo member.
                        OperationStatusInfo currentError = OperationStatusInfo.UnknownError;
                        if (exc is UserControllerException)
                        {
                            currentError = (OperationStatusInfo) Enum.Parse(
                                typeof(OperationStatusInfo), exc.Message);
                        }

                        if (callback == null)
                        {
                            // Without a callback the batch error ends the method through the outer
                            // catch.
                            throw new UserOperatorException(currentError);
                        }

                        // With a callback each key still in ids is reported as failed, and the
                        // loop goes on to the next batch.
                        foreach (var id in ids)
                        {
                            UserControllerResult resultOfRead = new UserControllerResult();
                            resultOfRead.Result = false;

                            resultOfRead.Reason = currentError;
                            resultOfRead.Count = 1;
                            resultOfRead.SimpleLogin = simpleLoginValues[id];
                            callback(this, resultOfRead);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Value.LogError("BRAVALIAUserController.RemoveSingleLogins(): Exception caught: {0}", exc);
                OperationStatusInfo error = OperationStatusInfo.UnknownError;
                if (exc is UserControllerException)
                {
                    error = (OperationStatusInfo) Enum.Parse(
                        typeof(OperationStatusInfo), exc.Message);
                }

                // Errors leave as a UserOperatorException carrying the parsed or UnknownError
                // status.
                throw new UserOperatorException(error);
            }
            finally
            {
                Logout();
            }
        }

        /// <summary>
        /// Добавляет или редактирует простые входы.
        /// </summary>
        /// <param name="isAddOperation">Если true, то добавление входов, иначе их редактирование.</param>
        /// <param name="simpleLogins">Простые входы.</param>
        /// <param name="callback">callback.</param>
        /// <exception cref="UserControllerException">Ошибка работы контроллера пользователей.</exception>
        private void AddEditSimpleLogins(bool isAddOperation, IEnumerable<SimpleLoginValue> simpleLogins,
            UserControllerResultDelegate callback)
        {
            _disableConnection = false;
            Logger.Value.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): Started");
            Logger.Value.LogInformation("BRAVALIAUserController.AddEditSimpleLogins(): isAddOperation = {0}",
                isAddOperation);

            List<SimpleLoginValue> tmpSimpleLogins = new List<SimpleLoginValue>();
            // Same uniqueness rule as in RemoveSingleLogins. keyDictionary matches device error
            // entries back to the caller's keys.
            Dictionary<int, SimpleLoginValue> keyDictionary = new Dictionary<int, SimpleLoginValue>();
            foreach (var simpleLogin in simpleLogins)
            {
                tmpSimpleLogins.Add(simpleLogin);
                keyDictionary.Add(simpleLogin.Id, simpleLogin);
            }

            try
            {
                Login();

                // Same tail-first batches of 20 as in RemoveSingleLogins, with the same cancel
                // check.
                while (tmpSimpleLogins.Count > 0)
                {
                    if (_disableConnection)
                    {
                        break;
                    }

                    int count = 20;
                    if (tmpSimpleLogins.Count < count)
                    {
                        count = tmpSimpleLogins.Count;
                    }

                    List<SimpleLoginValue> simpleLoginValuesPack =
                        tmpSimpleLogins.GetRange(tmpSimpleLogins.Count - count, count);
                    tmpSimpleLogins.RemoveRange(tmpSimpleLogins.Count - count, count);
                    try
                    {
                        List<SimpleLoginEntry> simpleLoginsPack = new List<SimpleLoginEntry>();

                        // Iterates a copy, so a key whose user cannot be found can be removed from
                        // the pack inside the loop.
                        foreach (var simpleLoginValue in simpleLoginValuesPack.ToArray())
                        {
                            SimpleLoginEntry simpleLoginEntry = new SimpleLoginEntry();

                            simpleLoginEntry.idSpecified = true;
                            simpleLoginEntry.id = simpleLoginValue.Id;
                            // A negative id is sent without an id.
                            if (simpleLoginEntry.id < 0)
                            {
                                simpleLoginEntry.idSpecified = false;
                            }

                            simpleLoginEntry.name = simpleLoginValue.Name;

                            // IconId is 1-based and ICON_TYPE 0-based: IconId 1 is sent as
                            // ICON_TYPE 0, and ConvertSimpleLoginEntryToValue adds the one back.
                            simpleLoginEntry.iconSpecified = true;
                            // WARNING: see ConvertSimpleLoginEntryToValue()!
                            simpleLoginEntry.icon = (AuthenticationAuthorizationManagement.ICON_TYPE) (simpleLoginValue.IconId - 1);

                            simpleLoginEntry.authentication_modeSpecified = true;

                            // An unexpected mode maps to local with a logged warning.
                            simpleLoginEntry.authentication_mode =
                                GetAuthenticationModeTypeByAuthenticationTypes(simpleLoginValue.AuthenticationMode);

                            if (simpleLoginValue.AuthenticationMode ==
                                AuthenticationType.DeviceUser)
                            {
                                // A device-user key stores the device user id instead of a name.
                                simpleLoginEntry.local_user_setting =
                                    new LOCAL_USER_SIMPLE_LOGIN_SETTING_ENTRY();
                                try
                                {
                                    Logger.Value.LogDebug(
                                        "BRAVALIAUserController.AddEditSimpleLogins(): Try to get user id by login username: {0}",
                                        simpleLoginValue.LoginUserName);
                                    // Looks the user up through GetUserEntry, with the mode's name
                                    // as the authentication type and an empty domain. A miss
                                    // throws UserNotFound.
                                    var userEntry = this.GetUserEntry(simpleLoginValue.LoginUserName,
                                        simpleLoginValue.AuthenticationMode.ToString(), "");
                                    simpleLoginEntry.local_user_setting.id = userEntry.id;
                                    simpleLoginEntry.local_user_setting.idSpecified = true;
                                    Logger.Value.LogDebug(
                                        "BRAVALIAUserController.AddEditSimpleLogins(): User id found: {0}",
                                        userEntry.id);
                                }
                                catch (Exception exc)
                                {
                                    Logger.Value.LogError("BRAVALIAUserController.AddEditSimpleLogins(): Exception caught: {0}",
                                        exc);
                                    OperationStatusInfo statusInfo = OperationStatusInfo.UnknownError;
                                    if (exc is UserControllerException)
                                    {
                                        statusInfo = (OperationStatusInfo) Enum.Parse(
                                            typeof(OperationStatusInfo), exc.Message);
                                    }

                                    if (callback == null)
                                    {
                                        // Without a callback the lookup failure aborts the batch
                                        // and then the whole call.
                                        throw new UserOperatorException(statusInfo);
                                    }

                                    UserControllerResult resultOfRead = new UserControllerResult();
                                    resultOfRead.Result = false;
                                    resultOfRead.Reason = statusInfo;
                                    resultOfRead.Count = 1;
                                    resultOfRead.SimpleLogin = simpleLoginValue;
                                    resultOfRead.AddFormatParams(simpleLoginValue.Id.ToString());
                                    // With a callback the key is reported failed, with its id as
                                    // format parameter.
                                    callback(this, resultOfRead);

                                    // Do not stop if user is not found - simply skip this one and try to add / edit the others.
                                    simpleLoginValuesPack.Remove(simpleLoginValue);
                                    // The key leaves the pack and is not sent; the other keys in
                                    // the batch continue.
                                    continue;
                                }
                            }
                            else
                            {
                                // Network keys carry the login name and the password.
                                simpleLoginEntry.network_user_setting =
                                    new NETWORK_USER_SIMPLE_LOGIN_SETTING_ENTRY();

                                if (userModel.IsLoginUserNameUpnFormatSupported() &&
                                    simpleLoginValue.LoginUserName != null)
                                {
                                    // Splits at the first '@'. Example: "a@b" gives login_id "a"
                                    // and domain_name "b", and "a@b@c" gives "a" and "b@c". A name
                                    // without '@' is sent whole.
                                    int atSignIndex = simpleLoginValue.LoginUserName.IndexOf('@');
                                    if (atSignIndex >= 0)
                                    {
                                        simpleLoginEntry.network_user_setting.login_id =
                                            simpleLoginValue.LoginUserName.Substring(0, atSignIndex);
                                        simpleLoginEntry.network_user_setting.domain_name =
                                            simpleLoginValue.LoginUserName.Substring(atSignIndex + 1);
                                    }
                                    else
                                    {
                                        simpleLoginEntry.network_user_setting.login_id =
                                            simpleLoginValue.LoginUserName;
                                    }
                                }
                                else
                                {
                                    simpleLoginEntry.network_user_setting.login_id = simpleLoginValue.LoginUserName;
                                }

                                simpleLoginEntry.network_user_setting.password = simpleLoginValue.LoginPassword;
                            }

                            simpleLoginEntry.password_input_modeSpecified = true;

                            // The password flag is sent as on or off.
                            simpleLoginEntry.password_input_mode =
                                GetOnOffTypeByBool(simpleLoginValue.PasswordLogin);

                            simpleLoginsPack.Add(simpleLoginEntry);
                        }

                        add_simple_login_informationResponse addResponse = null;
                        update_simple_login_informationResponse editResponse = null;
                        AuthenticationAuthorizationManagement.SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] simpleLoginErrors;
                        AuthenticationAuthorizationManagement.RESULT_CODE_TYPE resultCode;
                        // The pack goes out in one call.
                        if (isAddOperation)
                        {
                            Logger.Value.LogDebug(
                                "BRAVALIAUserController.AddEditSimpleLogins(): Try to add simpleLoginsPack...");
                            addResponse = _simpleLoginsService.add_simple_login_information(simpleLoginsPack.ToArray());
                            Logger.Value.LogDebug(
                                "BRAVALIAUserController.AddEditSimpleLogins(): addResponse.result = {0}",
                                addResponse.result);
                            simpleLoginErrors = addResponse.error_information;
                            resultCode = addResponse.result;
                        }
                        else
                        {
                            Logger.Value.LogDebug(
                                "BRAVALIAUserController.AddEditSimpleLogins(): Try to edit simpleLoginsPack...");
                            editResponse =
                                _simpleLoginsService.update_simple_login_information(simpleLoginsPack.ToArray());
                            Logger.Value.LogDebug(
                                "BRAVALIAUserController.AddEditSimpleLogins(): editResponse.result = {0}",
                                editResponse.result);
                            simpleLoginErrors = editResponse.error_information;
                            resultCode = editResponse.result;
                        }

                        if (callback == null)
                        {
                            Logger.Value.LogError("BRAVALIAUserController.AddEditSimpleLogins(): callback = null");
                            // Without a callback only OK passes; OK_BUT_FUNCTION_LIMITED throws
                            // here as well.
                            if (resultCode != AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK)
                            {
                                throw new UserOperatorException(OperationStatusInfo.UnknownError);
                            }
                        }
                        else
                        {
                            // With a callback OK_BUT_FUNCTION_LIMITED counts as overall success,
                            // and its per-key errors are reported below.
                            bool opResult = resultCode == AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK ||
                                            resultCode == AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK_BUT_FUNCTION_LIMITED;
                            OperationStatusInfo allOpReason = opResult
                                ? OperationStatusInfo.OK
                                : OperationStatusInfo.UnknownError;

                            // Процессим все, что вернуло устройство.
                            if (simpleLoginErrors != null && resultCode == AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK_BUT_FUNCTION_LIMITED)
                            {
                                // The per-key entries are read only for OK_BUT_FUNCTION_LIMITED.
                                foreach (var errorInfo in simpleLoginErrors)
                                {
                                    UserControllerResult resultOfRead = new UserControllerResult();
                                    if (errorInfo.result == AuthenticationAuthorizationManagement.RESULT_CODE_TYPE.OK)
                                    {
                                        resultOfRead.Result = true;
                                        resultOfRead.Reason = OperationStatusInfo.OK;
                                    }
                                    else
                                    {
                                        resultOfRead.Result = false;
                                        // Device codes map to SimpleLoginsOverflow,
                                        // InvalidLocalUser, IncorrectSimpleLoginIcon or
                                        // UnknownError.
                                        resultOfRead.Reason = GetErrorStatus(errorInfo.result);
                                    }

                                    resultOfRead.Count = 1;

                                    SimpleLoginValue keySimpleLogin;
                                    // Matched by id. A new key sent without an id is matched by
                                    // name instead, and the first key with that name is taken.
                                    if (!keyDictionary.TryGetValue(errorInfo.information.id, out keySimpleLogin))
                                        keySimpleLogin = keyDictionary.Values.FirstOrDefault(x => x.Name == errorInfo.information.name);

                                    resultOfRead.SimpleLogin = keySimpleLogin;

                                    resultOfRead.AddFormatParams(keySimpleLogin.Id.ToString());

                                    // Remove error simple login id from "ok" list
                                    simpleLoginValuesPack.Remove(keySimpleLogin);
                                    // The key was removed from the pack just before, so it is not
                                    // reported again below.
                                    callback(this, resultOfRead);
                                }
                            }

                            // Все оставшиеся входы - это OK, процессим их.
                            foreach (var value in simpleLoginValuesPack)
                            {
                                // Keys the device did not list get the overall result.
                                UserControllerResult resultOfRead = new UserControllerResult();
                                resultOfRead.Result = opResult;
                                resultOfRead.Reason = allOpReason;
                                resultOfRead.Count = 1;
                                resultOfRead.SimpleLogin = value;
                                resultOfRead.AddFormatParams(resultOfRead.SimpleLogin.Id.ToString());
                                callback(this, resultOfRead);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Value.LogError("BRAVALIAUserController.AddEditSimpleLogins(): Exception caught: {0}", exc);
                        OperationStatusInfo currentError = OperationStatusInfo.UnknownError;
                        if (exc is UserControllerException)
                        {
                            currentError = (OperationStatusInfo) Enum.Parse(
                                typeof(OperationStatusInfo), exc.Message);
                        }

                        if (callback == null)
                        {
                            throw new UserOperatorException(currentError);
                        }

                        // A batch failure reports each key still in the pack as failed, and the
                        // loop goes on to the next batch.
                        foreach (var simpleLoginValue in simpleLoginValuesPack)
                        {
                            UserControllerResult resultOfRead = new UserControllerResult();
                            resultOfRead.Result = false;
                            resultOfRead.Reason = currentError;
                            resultOfRead.Count = 1;
                            resultOfRead.SimpleLogin = simpleLoginValue;
                            resultOfRead.AddFormatParams(simpleLoginValue.Id.ToString());
                            callback(this, resultOfRead);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Value.LogError("BRAVALIAUserController.AddEditSimpleLogins(): Exception caught: {0}", exc);
                OperationStatusInfo error = OperationStatusInfo.UnknownError;
                if (exc is UserControllerException)
                {
                    error = (OperationStatusInfo) Enum.Parse(
                        typeof(OperationStatusInfo), exc.Message);
                }

                // Errors leave as a UserOperatorException carrying the parsed or UnknownError
                // status.
                throw new UserOperatorException(error);
            }
            finally
            {
                Logout();
            }
        }

        #endregion
    }
}
