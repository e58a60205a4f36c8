/*
 * Holds one device user account as a mutable record. It covers identity and credentials,
 * authentication and LDAP settings, per-user defaults, and a set of function restriction flags.
 * Each property is a plain get/set over its own backing field and carries a localization key
 * attribute. Instances are filled by one of several constructors that each set a different subset
 * of fields, then duplicated either property by property or shallowly with Clone. They are
 * compared in two ways: Equals checks a small identity subset, while AreEqual checks nearly every
 * setting. UserValueFull extends the record with one extra administrator flag.
 */
using System;

namespace VELRITIX.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// No property validates its input, so any value, including null strings and any integer, is
    /// stored as given and later read back unchanged.
    /// </summary>
    public class UserValue
    {
        /// <summary>
        /// Local is 0 and Network is 1; UserAuthType itself is held as a string, so any mapping
        /// between it and this enum happens outside this class.
        /// </summary>
        public enum AUTHENTICATION_TYPE
        {
            Local = 0,
            Network = 1
        }

        /// <summary>
        /// Public marker string with the text N/A, exposed as a constant so callers can compare
        /// against one shared value.
        /// </summary>
        public const string NOT_SUPPORTED = "N/A";

        /// <summary>
        /// Group id, authority and the LDAP flag are plain integers with no range check; each stays
        /// 0 unless a constructor or setter assigns it.
        /// </summary>
        private int userGroupId;
        private int userAuthority;
        private int isLDAPEnabled;

        /// <summary>
        /// Both flags start false in every constructor except the nine-argument one, which takes
        /// them from its caller.
        /// </summary>
        Boolean m_isChangePassword;
        Boolean m_isDefaultAdmin;

        /// <summary>
        /// Most of these strings start empty, but m_userNewLogin, m_cloudUserName and
        /// m_userIdCardInformation have no initializer and start null. Code reading those three
        /// must allow for null until they are assigned.
        /// </summary>
        private string m_userName = string.Empty, m_userLogin = string.Empty, m_userPassword = string.Empty, m_userEmail = string.Empty,
                m_userDomainName = string.Empty, m_userAuthType = string.Empty,
                m_userAccountCode = string.Empty, 
                    m_userNameKana = string.Empty,  m_userNewLogin,
                    m_cloudUserName, m_oAuth2UserName = string.Empty, m_oAuth2Password = string.Empty,
                    m_userIdCardInformation, m_userLanguage = string.Empty, m_userKeyboardLanguage = string.Empty,
                    m_userDefaultOperation = string.Empty, m_userDefaultLanguageSetting = string.Empty, m_userDefaultSystemUserSetting = string.Empty,
                    m_userDefaultAddressBook = string.Empty,m_userDefaultExternalAddressBook = string.Empty, 
                    m_userSendDefaultOperation = string.Empty,
                    m_userDefaultApplication = string.Empty, m_userAccountId = string.Empty, 
                    m_restrDuplex = string.Empty, m_restrCombine = string.Empty, m_restrEcoPrint = string.Empty;


        /// <summary>
        /// These nine restriction flags start true on every new instance. No constructor takes them
        /// as arguments, so only the setters or the copy constructor change them.
        /// </summary>
        private bool m_restrPrintBlackAndWhite = true;
        private bool m_restrPrintFullColor = true;
        private bool m_restrCopyBlackAndWhite = true;
        private bool m_restrCopySingleColor = true;
        private bool m_restrCopyFullColor = true;
        private bool m_restrFaxTX = true;
        private bool m_restrSend = true;
        private bool m_restrStoreInBox = true;
        private bool m_restrStoringInMemory = true;

        /// <summary>
        /// The six power-user flags start false, the opposite default to the flags above. A fresh
        /// instance therefore differs from one where every flag is set alike.
        /// </summary>
        private bool m_restrPowerUserPaperSetting = false;
        private bool m_restrPowerUserAddressBook = false;
        private bool m_restrPowerUserAuthJobAccDocBox = false;
        private bool m_restrPowerUserNetworkSetting = false;
        private bool m_restrPowerUserBasicSetting = false;
        private bool m_restrPowerUserAdvanceSetting = false;

        /// <summary>
        /// Leaves every field at its declared default: the initialized strings empty, the three
        /// uninitialized strings null, numbers 0, and restriction flags at their defaults.
        /// </summary>
        public UserValue()
        {
            m_isChangePassword = false;
            m_isDefaultAdmin = false;
        }

        /// <summary>
        /// Sets only login and password. Every other field keeps its declared default, so the
        /// account name, email and the rest stay empty.
        /// </summary>
        public UserValue(string userLogin, string userPassword)
        {
            m_userLogin = userLogin;
            m_userPassword = userPassword;
            m_isChangePassword = false;
            m_isDefaultAdmin = false;
        }

        /// <summary>
        /// Fills identity, authentication, group, LDAP and cloud fields. The change-password and
        /// default-admin flags are forced false, and the new login, ID card and OAuth2 fields keep
        /// their defaults.
        /// </summary>
        public UserValue(string userName, string userLogin, string userPassword, string userEmail,
            string userDomainName, string userAuthType, int userGroupId, int userAuthority, string userAccountCode,
            string userNameKana, int isLDAPEnabled, string cloudUserName)
        {
            m_userName = userName;
            m_userLogin = userLogin;
            m_userPassword = userPassword;
            m_userEmail = userEmail;
            m_userDomainName = userDomainName;
            m_userAuthType = userAuthType;
            this.userGroupId = userGroupId;
            this.userAuthority = userAuthority;
            m_userAccountCode = userAccountCode;
            m_userNameKana = userNameKana;
            m_isChangePassword = false;
            m_isDefaultAdmin = false;
            this.isLDAPEnabled = isLDAPEnabled;
            m_cloudUserName = cloudUserName;
        }

        /// <summary>
        /// Unlike the twelve-argument overload, this one does not set domain name, auth type, group
        /// id, LDAP flag or cloud user name. Group id and LDAP stay 0, domain and auth type stay
        /// empty, and the cloud name stays null.
        /// </summary>
        public UserValue(string userName, string userLogin, string userPassword, string userEmail,
            int userAuthority, string userAccountCode, string userNameKana, bool isChangePassword,
            bool isDefaultAdmin)
        {
            m_userName = userName;
            m_userLogin = userLogin;
            m_userPassword = userPassword;
            m_userEmail = userEmail;
            this.userAuthority = userAuthority;
            m_userAccountCode = userAccountCode;
            m_userNameKana = userNameKana;
            m_isChangePassword = isChangePassword;
            m_isDefaultAdmin = isDefaultAdmin;
        }

        /// <summary>
        /// Copies every UserValue property from user, which must be non-null because it is
        /// dereferenced at once. Strings are copied by reference, which is harmless because strings
        /// are immutable. The IdDefaultDeviceAdmin flag of a UserValueFull source is not carried
        /// over, since only base properties are read.
        /// </summary>
        public UserValue(UserValue user)
        {
            this.UserName = user.UserName;
            this.UserLogin = user.UserLogin;
            this.UserPassword = user.UserPassword;
            this.UserEmail = user.UserEmail;
            this.UserDomainName = user.UserDomainName;
            this.UserAuthType = user.UserAuthType;
            this.UserGroupId = user.UserGroupId;
            this.IsLDAPEnabled = user.IsLDAPEnabled;
            this.CloudUserName = user.CloudUserName;
            this.OAuth2UserName = user.OAuth2UserName;
            this.OAuth2Password = user.OAuth2Password;
            this.UserAuthority = user.UserAuthority;
            this.UserAccountCode = user.UserAccountCode;
            // Reads the source's backing field directly instead of its property; the value is the
            // same because the property is a plain pass-through.
            this.UserAccountId = user.m_userAccountId;
            this.UserNewLogin = user.UserNewLogin;
            this.UserNameKana = user.UserNameKana;
            this.IsChangePassword = user.IsChangePassword;
            this.IsDefaultAdmin = user.IsDefaultAdmin;
            this.UserLanguage = user.UserLanguage;
            this.UserKeyboardLanguage = user.UserKeyboardLanguage;
            this.UserDefaultOperation = user.UserDefaultOperation;
            this.UserDefaultLanguageSetting = user.UserDefaultLanguageSetting;
            this.UserDefaultSystemUserSetting = user.UserDefaultSystemUserSetting;
            this.UserDefaultAddressBook = user.UserDefaultAddressBook;
            this.UserDefaultExternalAddressBook = user.UserDefaultExternalAddressBook;
            this.UserSendDefaultOperation = user.UserSendDefaultOperation;
            this.UserIdCardInformation = user.UserIdCardInformation;
            this.UserDefaultApplication = user.UserDefaultApplication;
            this.RestrPrintBlackAndWhite = user.RestrPrintBlackAndWhite;
            this.RestrPrintFullColor = user.RestrPrintFullColor;
            this.RestrCopyBlackAndWhite = user.RestrCopyBlackAndWhite;
            this.RestrCopySingleColor = user.RestrCopySingleColor;
            this.RestrCopyFullColor = user.RestrCopyFullColor;
            this.RestrDuplex = user.RestrDuplex;
            this.RestrCombine = user.RestrCombine;
            this.RestrEcoPrint = user.RestrEcoPrint;
            this.RestrFaxTX = user.RestrFaxTX;
            this.RestrSend = user.RestrSend;
            this.RestrStoreInBox = user.RestrStoreInBox;
            this.RestrStoringInMemory = user.RestrStoringInMemory;
            this.RestrPowerUserPaperSetting = user.RestrPowerUserPaperSetting;
            this.RestrPowerUserAddressBook = user.RestrPowerUserAddressBook;
            this.RestrPowerUserAuthJobAccDocBox = user.RestrPowerUserAuthJobAccDocBox;
            this.RestrPowerUserNetworkSetting = user.RestrPowerUserNetworkSetting;
            this.RestrPowerUserBasicSetting = user.RestrPowerUserBasicSetting;
            this.RestrPowerUserAdvanceSetting = user.RestrPowerUserAdvanceSetting;
        }

        /// <summary>
        /// The attribute argument is a resource key; the property itself only stores and returns
        /// the string.
        /// </summary>
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_PROPERTIES_USERS-LIST_GRID-USER_NAME")]
        public string UserName { get => m_userName; set => m_userName = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_PROPERTIES_USERS-LIST_GRID-LOGIN_USER_NAME")]
        public string UserLogin { get => m_userLogin; set => m_userLogin = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_password")]
        public string UserPassword { get => m_userPassword; set => m_userPassword = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-EMAIL")]
        public string UserEmail { get => m_userEmail; set => m_userEmail = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_PROPERTIES_USERS-LIST_GRID-DOMAIN_NAME")]
        public string UserDomainName { get => m_userDomainName; set => m_userDomainName = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_PROPERTIES_USERS-LIST_GRID-AUTHENTICATION_TYPE")]
        public string UserAuthType { get => m_userAuthType; set => m_userAuthType = value; }

        /// <summary>
        /// Reads 0 unless set through the twelve-argument constructor, the copy constructor or this
        /// setter.
        /// </summary>
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_PROPERTIES_USERS-LIST_GRID-GROUP_ID")]
        public int UserGroupId { get => userGroupId; set => userGroupId = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-AUTHORITY")]
        public int UserAuthority { get => userAuthority; set => userAuthority = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-ACCOUNT_NAME")]
        public string UserAccountCode { get => m_userAccountCode; set => m_userAccountCode = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-ACCOUNT_ID")]
        public string UserAccountId { get => m_userAccountId; set => m_userAccountId = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-NEW_LOGIN")]
        public string UserNewLogin { get => m_userNewLogin; set => m_userNewLogin = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-USER_NAME_KANA")]
        public string UserNameKana { get => m_userNameKana; set => m_userNameKana = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-IS_PASSWORD_CHANGED")]
        public bool IsChangePassword { get => m_isChangePassword; set => m_isChangePassword = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-IS_DEFAULT_ADMIN")]
        public bool IsDefaultAdmin { get => m_isDefaultAdmin; set => m_isDefaultAdmin = value; }

        /// <summary>
        /// An integer flag rather than a bool; any value, not only 0 or 1, is stored and compared
        /// as is.
        /// </summary>
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-IS_LDAP_ENABLED")]
        public int IsLDAPEnabled { get => isLDAPEnabled; set => isLDAPEnabled = value; }

        /// <summary>
        /// The only data property without a localization key attribute; it starts null, so readers
        /// must handle a missing cloud name.
        /// </summary>
        public string CloudUserName { get => m_cloudUserName; set => m_cloudUserName = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-OATH_2_USER_NAME")]
        public string OAuth2UserName { get => m_oAuth2UserName; set => m_oAuth2UserName = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-OATH_2_PASSWORD")]
        public string OAuth2Password { get => m_oAuth2Password; set => m_oAuth2Password = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-LANGUAGE")]
        public string UserLanguage { get => m_userLanguage; set => m_userLanguage = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-KEYBOARD_LANGUAGE")]
        public string UserKeyboardLanguage { get => m_userKeyboardLanguage; set => m_userKeyboardLanguage = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-DEFAULT_OPERATION")]
        public string UserDefaultOperation { get => m_userDefaultOperation; set => m_userDefaultOperation = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-DEFAULT_ADDRESS_BOOK")]
        public string UserDefaultAddressBook { get => m_userDefaultAddressBook; set => m_userDefaultAddressBook = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-DEFAULT_EXTERNAL_ADDRESS_BOOK")]
        public string UserDefaultExternalAddressBook { get => m_userDefaultExternalAddressBook; set => m_userDefaultExternalAddressBook = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-SEND_DEFAULT_OPERATION")]
        public string UserSendDefaultOperation { get => m_userSendDefaultOperation; set => m_userSendDefaultOperation = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-ID_CARD_INFORMATION")]
        public string UserIdCardInformation { get => m_userIdCardInformation; set => m_userIdCardInformation = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-DEFAULT_APPLICATION")]
        public string UserDefaultApplication { get => m_userDefaultApplication; set => m_userDefaultApplication = value; }

        /// <summary>
        /// The restriction properties keep their field defaults, for example true here and false
        /// for the power-user flags further down, until a setter or the copy constructor changes
        /// them.
        /// </summary>
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_PRINT")]
        public bool RestrPrintBlackAndWhite { get => m_restrPrintBlackAndWhite; set => m_restrPrintBlackAndWhite = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_PRINT-COL")]
        public bool RestrPrintFullColor { get => m_restrPrintFullColor; set => m_restrPrintFullColor = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_COPY")]
        public bool RestrCopyBlackAndWhite { get => m_restrCopyBlackAndWhite; set => m_restrCopyBlackAndWhite = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_COPY-COL")]
        public bool RestrCopySingleColor { get => m_restrCopySingleColor; set => m_restrCopySingleColor = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_COPY-FULL-COL")]
        public bool RestrCopyFullColor { get => m_restrCopyFullColor; set => m_restrCopyFullColor = value; }

        /// <summary>
        /// Duplex, combine and eco-print restrictions are strings rather than flags and start
        /// empty, so they can hold more than two states.
        /// </summary>
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_Duplex")]
        public string RestrDuplex { get => m_restrDuplex; set => m_restrDuplex = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_combine")]
        public string RestrCombine { get => m_restrCombine; set => m_restrCombine = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_DEVICE_SETTINGS_PROPERTY_5022")]
        public string RestrEcoPrint { get => m_restrEcoPrint; set => m_restrEcoPrint = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_FAX-TX")]
        public bool RestrFaxTX { get => m_restrFaxTX; set => m_restrFaxTX = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_SEND")]
        public bool RestrSend { get => m_restrSend; set => m_restrSend = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_STORING-IN-BOX")]
        public bool RestrStoreInBox { get => m_restrStoreInBox; set => m_restrStoreInBox = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL_NETWORK-GROUPS-FORM_STORING-IN-MEMORY")]
        public bool RestrStoringInMemory { get => m_restrStoringInMemory; set => m_restrStoringInMemory = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-PAPER_SETTINGS")]
        public bool RestrPowerUserPaperSetting { get => m_restrPowerUserPaperSetting; set => m_restrPowerUserPaperSetting = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-ADDRESS_BOOK")]
        public bool RestrPowerUserAddressBook { get => m_restrPowerUserAddressBook; set => m_restrPowerUserAddressBook = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-AUTH_JOB_ACCOUNT_INFORMATION")]
        public bool RestrPowerUserAuthJobAccDocBox { get => m_restrPowerUserAuthJobAccDocBox; set => m_restrPowerUserAuthJobAccDocBox = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-NETWORK_SETTINGS")]
        public bool RestrPowerUserNetworkSetting { get => m_restrPowerUserNetworkSetting; set => m_restrPowerUserNetworkSetting = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-BASIC_SETTINGS")]
        public bool RestrPowerUserBasicSetting { get => m_restrPowerUserBasicSetting; set => m_restrPowerUserBasicSetting = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-ADVANCED_SETTINGS")]
        public bool RestrPowerUserAdvanceSetting { get => m_restrPowerUserAdvanceSetting; set => m_restrPowerUserAdvanceSetting = value; }

        /// <summary>
        /// Declared after the restriction properties, but it is copied and compared together with
        /// the other user default settings.
        /// </summary>
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-DEFAULT-LANGUAGE-SETTING")]
        public string UserDefaultLanguageSetting { get => m_userDefaultLanguageSetting; set => m_userDefaultLanguageSetting = value; }

        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("LBL-DEVICE_USER-DEFAULT-SYSTEM-USER-SETTING")]
        public string UserDefaultSystemUserSetting { get => m_userDefaultSystemUserSetting; set => m_userDefaultSystemUserSetting = value; }

        #region ICopyable Members

        /// <summary>
        /// Produces a shallow copy of the runtime type, so cloning a UserValueFull also copies its
        /// extra flag. Every field is a value type or a string, so later assignments on the clone
        /// never change the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region IEquals Members

        /// <summary>
        /// Identity check over nine fields only: name, login, email, domain, auth type, group id,
        /// LDAP flag, authority and account code. Password, OAuth2 credentials, defaults and
        /// restrictions are ignored, so two users differing only in password are equal here.
        /// </summary>
        public bool Equals(object o)
        {
            // Requires the exact same runtime type, so a UserValue and a UserValueFull holding
            // identical data compare unequal. The argument must be non-null because GetType is
            // called on it.
            if (o.GetType().Equals(this.GetType()))
            {
                UserValue tempUserValue = (UserValue)o;

                // Each string is compared by calling Equals on the argument's value, so the
                // argument's name, login, email, domain, auth type and account code must be
                // non-null.
                if (tempUserValue.UserName.Equals(this.m_userName) &&
                    tempUserValue.UserLogin.Equals(this.m_userLogin) &&
                    tempUserValue.UserEmail.Equals(this.m_userEmail) &&
                    tempUserValue.UserDomainName.Equals(this.m_userDomainName) &&
                    tempUserValue.UserAuthType.Equals(this.m_userAuthType) &&
                    tempUserValue.UserGroupId == this.userGroupId &&
                    tempUserValue.IsLDAPEnabled == this.isLDAPEnabled &&
                    tempUserValue.UserAuthority == this.userAuthority &&
                    tempUserValue.UserAccountCode.Equals(this.m_userAccountCode))
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Full comparison of almost every setting, including password and OAuth2 credentials.
        /// IsChangePassword, IsDefaultAdmin, CloudUserName and UserAccountId are not checked, nor
        /// is the subclass flag. No type check is made, and user must be non-null.
        /// </summary>
        public bool AreEqual(UserValue user)
        {
            // string.Compare is culture-sensitive and case-sensitive and handles null without
            // throwing. Two nulls compare equal, but null against an empty string is nonzero. A
            // field left null on one side and set to an empty string on the other, such as
            // UserNewLogin, therefore makes the users unequal.
            return string.Compare(UserName, user.UserName) == 0
                && string.Compare(UserLogin, user.UserLogin) == 0
                && string.Compare(UserPassword, user.UserPassword) == 0
                && string.Compare(UserEmail, user.UserEmail) == 0
                && string.Compare(UserDomainName, user.UserDomainName) == 0
                && string.Compare(UserAuthType, user.UserAuthType) == 0
                && UserGroupId == user.UserGroupId
                && UserAuthority == user.UserAuthority
                && IsLDAPEnabled == user.IsLDAPEnabled
                && string.Compare(UserAccountCode, user.UserAccountCode) == 0
                && string.Compare(UserNewLogin, user.UserNewLogin) == 0
                && string.Compare(UserNameKana, user.UserNameKana) == 0
                && string.Compare(UserLanguage, user.UserLanguage) == 0
                && string.Compare(UserKeyboardLanguage, user.UserKeyboardLanguage) == 0
                && string.Compare(UserDefaultOperation, user.UserDefaultOperation) == 0
                && string.Compare(UserDefaultLanguageSetting, user.UserDefaultLanguageSetting) == 0
                && string.Compare(UserDefaultSystemUserSetting, user.UserDefaultSystemUserSetting) == 0
                && string.Compare(UserDefaultAddressBook, user.UserDefaultAddressBook) == 0
                && string.Compare(UserDefaultExternalAddressBook, user.UserDefaultExternalAddressBook) == 0
                && string.Compare(UserSendDefaultOperation, user.UserSendDefaultOperation) == 0
                && string.Compare(UserIdCardInformation, user.UserIdCardInformation) == 0
                && string.Compare(UserDefaultApplication, user.UserDefaultApplication) == 0
                && RestrPrintBlackAndWhite == user.RestrPrintBlackAndWhite
                && RestrPrintFullColor == user.RestrPrintFullColor
                && RestrCopyBlackAndWhite == user.RestrCopyBlackAndWhite
                && RestrCopySingleColor == user.RestrCopySingleColor
                && RestrCopyFullColor == user.RestrCopyFullColor
                && string.Compare(RestrDuplex, user.RestrDuplex) == 0
                && string.Compare(RestrCombine, user.RestrCombine) == 0
                && string.Compare(RestrEcoPrint, user.RestrEcoPrint) == 0
                && RestrFaxTX == user.RestrFaxTX
                && RestrSend == user.RestrSend
                && RestrStoreInBox == user.RestrStoreInBox
                && RestrStoringInMemory == user.RestrStoringInMemory
                && RestrPowerUserPaperSetting == user.RestrPowerUserPaperSetting
                && RestrPowerUserAddressBook == user.RestrPowerUserAddressBook
                && RestrPowerUserAuthJobAccDocBox == user.RestrPowerUserAuthJobAccDocBox
                && RestrPowerUserNetworkSetting == user.RestrPowerUserNetworkSetting
                && RestrPowerUserBasicSetting == user.RestrPowerUserBasicSetting
                && RestrPowerUserAdvanceSetting == user.RestrPowerUserAdvanceSetting
                && string.Compare(OAuth2UserName, user.OAuth2UserName) == 0
                && string.Compare(OAuth2Password, user.OAuth2Password) == 0;
        }
        #endregion
    }


    /// <summary>
    /// Adds a single device-administrator flag on top of the base record; every other field and
    /// behavior is inherited unchanged.
    /// </summary>
    public class UserValueFull : UserValue
    {
        /// <summary>
        /// Starts false, and neither constructor sets it, so only the IdDefaultDeviceAdmin setter
        /// changes it.
        /// </summary>
        Boolean m_isDefaultDeviceAdmin = false;

        /// <summary>
        /// Chains to the parameterless base constructor, so all base fields take their declared
        /// defaults.
        /// </summary>
        public UserValueFull() : base()
        {
        }

        /// <summary>
        /// Passes all twelve arguments straight to the matching base constructor; the
        /// device-administrator flag stays false.
        /// </summary>
        public UserValueFull(string userName, string userLogin, string userPassword, string userEmail,
            string userDomainName, string userAuthType, int userGroupId, int userAuthority, string userAccountCode,
            string userNameKana, int isLDAPEnabled, string cloudUserName) : base(
                userName, userLogin, userPassword, userEmail, userDomainName, userAuthType, userGroupId, userAuthority, userAccountCode, userNameKana, isLDAPEnabled, cloudUserName)
        {
        }

        /// <summary>
        /// Not read by Equals, AreEqual or the copy constructor, so two instances differing only
        /// here compare equal under AreEqual. Only Clone preserves it.
        /// </summary>
        public bool IdDefaultDeviceAdmin { get => m_isDefaultDeviceAdmin; set => m_isDefaultDeviceAdmin = value; }
    }
}
