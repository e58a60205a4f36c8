/*
 * Holds the string names of the XML elements and attributes for device user lists: root element
 * names, per-user field names, restriction and power-user flags, default settings and simple-login
 * entries. Every member is an internal const, so the values are compiled into the code that uses
 * them, and changing a value changes the XML text wherever it is used.
 */
using System;
namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    class Constants
    {
        /// <summary>
        /// Three root names share one prefix: both v5_2 names begin with the text of
        /// XML_MAIN_SECTION, so a prefix test on the plain name matches all three.
        /// </summary>
        internal const string XML_MAIN_SECTION = "DeviceUserList";
        internal const string XML_MAIN_SECTION_V5_2 = "DeviceUserList_v5_2";
        internal const string XML_MAIN_SECTION_V5_2_SIMPLELOGINS = "DeviceUserList_v5_2_SimpleLogins";
        internal const string XML_TYPE = "Type";
        internal const string XML_USER = "User";
        internal const string XML_ITEM = "Item";
        internal const string XML_USER_ACCOUNT_CODE = "UserAccountCode";
        internal const string XML_USER_ACCOUNT_ID = "UserAccountID";
        internal const string XML_USER_AUTHORITY = "UserAuthority";
        /// <summary>
        /// The XML text is the string value, spelled exactly as shown, not the constant's name, so
        /// matching depends on that exact value.
        /// </summary>
        internal const string XML_USER_DEFAULT_ADDRESS_BOOK = "UserDefaultAdressBookType";
        internal const string XML_USER_DEFAULT_OPERATION = "UserDefaultOperation";
        internal const string XML_USER_DEFAULT_SEND_OPERATION = "UserDefaultSendOperation";
        internal const string XML_USER_EMAIL = "UserEmail";
        internal const string XML_USER_DOMAIN_NAME = "UserDomainName";
        internal const string XML_USER_AUTHENTICATION_TYPE = "UserAuthType";
        internal const string XML_USER_GROUP_ID = "UserGroupID";
        internal const string XML_USER_ISLDAPENABLED = "IsLDAPEnabled";
        internal const string XML_USER_ID_CARD_INFORMATION = "UserIdCardInformation";
        internal const string XML_USER_LANGUAGE = "UserLanguage";
        internal const string XML_USER_KEYBOARD_LANGUAGE = "UserKeyboardLanguage";
        internal const string XML_USER_LOGIN = "UserLogin";
        internal const string XML_USER_NAME = "UserName";
        internal const string XML_USER_NAME_KANA = "UserNameKana";
        internal const string XML_USER_PASSWORD = "UserPassword";
        /// <summary>
        /// The UserR group (copy, fax, print, send and storing) and the PowerUser group below name
        /// per-user flags. In several places their values differ from the constant names, such as
        /// PowerUserAuthJobAccDocBox and PowerUserAdvanceSetting.
        /// </summary>
        internal const string XML_USER_R_COPY_BLACK_AND_WHITE = "UserRCopyBlackAndWhite";
        internal const string XML_USER_R_COPY_FULL_COLOR = "UserRCopyFullColor";
        internal const string XML_USER_R_COPY_PRINT_COMBINE = "UserRCopyPrintCombine";
        internal const string XML_USER_R_COPY_PRINT_DUPLEX = "UserRCopyPrintDuplex";
        internal const string XML_USER_R_COPY_PRINT_ECO = "UserRCopyPrintEco";
        internal const string XML_USER_R_COPY_SINGLE_COLOR = "UserRCopySingleColor";
        internal const string XML_USER_R_FAX_TX = "UserRFaxTX";
        internal const string XML_USER_R_PRINT_BLACK_AND_WHITE = "UserRPrintBlackAndWhite";
        internal const string XML_USER_R_PRINT_FULL_COLOR = "UserRPrintFullColor";
        internal const string XML_USER_R_SEND = "UserRSend";
        internal const string XML_USER_R_STORE_IN_BOX = "UserRStoringInBox";
        internal const string XML_USER_R_STORING_IN_MEMORY = "UserRStoringInMemory";
        internal const string XML_PWR_USER_PAPER_SETTING = "PowerUserPaperSetting";
        internal const string XML_PWR_USER_ADDRESS_BOOK = "PowerUserAddressBook";
        internal const string XML_PWR_USER_JOB_ACC_INFO = "PowerUserAuthJobAccDocBox";
        internal const string XML_PWR_USER_NETWORK_SETTING = "PowerUserNetworkSetting";
        internal const string XML_PWR_USER_BASIC_SETTING = "PowerUserBasicSetting";
        internal const string XML_PWR_USER_ADVANCED_SETTING = "PowerUserAdvanceSetting";
        internal const string XML_OAUTH2_USERNAME = "OAuth2Username";
        internal const string XML_OAUTH2_PASSWORD = "OAuth2Password";
        internal const string XML_USER_VALUE = "UserValue";
        /// <summary>
        /// XML_VALUE is the lowercase word value, unlike the PascalCase element names. XML name
        /// comparison is case-sensitive, so it is a different name from UserValue and from Value.
        /// </summary>
        internal const string XML_VALUE = "value";
        internal const string XML_DEFAULT_APPLICATOIN_NAME = "UserDefaultApplicationName";
        internal const string XML_DEFAULT_LANGUAGE_SETTING = "DefaultLanguageSetting";
        internal const string XML_DEFAULT_SYSTEM_USER_SETTING = "DefaultSystemUserSetting";

        /// <summary>
        /// Each simple-login field name below begins with the same text as XML_SIMPLELOGIN itself.
        /// </summary>
        internal const string XML_SIMPLELOGIN = "SimpleLogin";
        internal const string XML_SIMPLELOGIN_AUTHENTICATIONMODE = "SimpleLoginAuthenticationMode";
        internal const string XML_SIMPLELOGIN_ICON = "SimpleLoginIcon";
        internal const string XML_SIMPLELOGIN_LOGINPASSWORD = "SimpleLoginLoginPassword";
        internal const string XML_SIMPLELOGIN_LOGINUSERNAME = "SimpleLoginLoginUserName";
        internal const string XML_SIMPLELOGIN_NAME = "SimpleLoginName";
        internal const string XML_SIMPLELOGIN_NUMBER = "SimpleLoginNumber";
        internal const string XML_SIMPLELOGIN_PASSWORDLOGIN = "SimpleLoginPasswordLogin";

    }
}
