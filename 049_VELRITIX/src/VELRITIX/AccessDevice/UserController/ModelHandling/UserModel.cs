/*
 * Holds what one device model supports for user records. That covers per-field input limits as
 * FieldDescription objects, on/off capability flags, numeric limits such as the maximum number of
 * users, and lists of values the device accepts. UserModelLoader's GetModel caches one instance
 * per model name, so changes made through the setters are seen by later callers of that loader.
 * The IsXxxSupported methods derive their answers from this state: a field counts when its
 * FieldDescription is non-null, a count when it is above zero, and a group of settings when any
 * flag in it is set.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Utility;

namespace VELRITIX.AccessDevice.UserController.ModelHandling
{
    public class UserModel
    {
        #region Attributes

        /// <summary>
        /// _modelName is the name passed to the loader, _modelType comes from the catalogue's id
        /// attribute, and _maxUsers stays 0 unless max-users is given.
        /// </summary>
        private string _modelName;
        private string _modelType;
        private int _maxUsers;
        private bool _deleteDefaultAdmin;
        #region field-description ...
        /// <summary>
        /// Each FieldDescription is null when the model's catalogue entry has no field of that
        /// name. Otherwise it carries the field's length and character-set limits, and the matching
        /// IsXxxSupported method tests only for null.
        /// </summary>
        private FieldDescription _userName;
        private FieldDescription _userLogin;
        private FieldDescription _userPassword;
        private FieldDescription _userEmail;
        private FieldDescription _userDomainName;
        private FieldDescription _userAuthType;
        private FieldDescription _userGroupId;
        private FieldDescription _userAuthority;
        private FieldDescription _userAccountCode;
        private FieldDescription _userAccountId;
        private FieldDescription _userNameKana;
        private FieldDescription _userIsLdapEnabled;
        private FieldDescription _userLanguage;
        private FieldDescription _userDefaultLanguageSetting;
        private FieldDescription _userKeyboardLanguageSetting;
        private FieldDescription _userDefaultOperation;
        private FieldDescription _userDefaultSystemUserSetting;
        private FieldDescription _userSendDefaultOperation;
        private FieldDescription _userDefaultAddressBook;
        private FieldDescription _userFavApplDefaultOperation;
        private FieldDescription _userIdCardInformation;
        private FieldDescription _userDefaultApplication;
        #endregion

        #region properties
        /// <summary>
        /// Capability flags default to false, and UserModelLoader only ever sets them to true.
        /// </summary>
        private bool _supportExternalAddressBook;
        private bool _supportPersonalizationForNetworkUserOnly;
        private bool _supportPrintBlackAndWhite;
        private bool _supportPrintFullColor;
        private bool _supportCopyBlackAndWhite;
        private bool _supportCopySingleColor;
        private bool _supportCopyFullColor;
        /// <summary>
        /// Duplex, combine and eco-print hold limits rather than flags, and their allowed values
        /// are kept in the AllSupport lists below.
        /// </summary>
        private FieldDescription _supportDuplex;
        private FieldDescription _supportCombine;
        private FieldDescription _supportEcoPrint;
        private bool _supportFaxTx;
        private bool _supportSend;
        private bool _supportStoreInBox;
        private bool _supportStoringInBoxCheckingwithJobBox;
        private bool _supportStoringInMemory;
        /// <summary>
        /// _maxSipleLogins is 0 when the catalogue omits max-simple-logins, which
        /// IsSimpleLoginsSupported reads as no simple-login support.
        /// </summary>
        private int _maxSipleLogins;
        private FieldDescription _simpleLoginName;
        private FieldDescription _simpleLoginUserName;
        private FieldDescription _simpleLoginPassword;
        private FieldDescription _cloudUserName;
        private FieldDescription _cloudUserNameChecking;
        private FieldDescription _oAuth2UserName;
        private FieldDescription _oAuth2Password;
        private bool _supportSimpleLoginIconSet2;
        /// <summary>
        /// For a model found in the catalogue, UserModelLoader assigns each of the seven
        /// device-derived lists, leaving a list empty if the device returned nothing. The keyboard,
        /// duplex, combine and eco-print lists stay null unless their catalogue element exists.
        /// </summary>
        private List<string> _allKeyboardLanguages;
        private List<string> _allLanguages;
        private List<string> _allOperations;
        private List<string> _allDefaultLanguageSetting;
        private List<string> _allDefaultSystemUserSetting;
        private List<string> _allSendOperations;
        private List<string> _allFavApplOperations;
        private List<string> _allAddressBookTypes;
        private List<string> _allSupportDuplex;
        private List<string> _allSupportCombine;
        private List<string> _allSupportEcoPrint;
        /// <summary>
        /// UserModelLoader assigns none of these seven fields. They keep their defaults until a
        /// caller uses the setters, with _defaultUserLanguage set to an empty string by the
        /// constructor.
        /// </summary>
        private List<ActivatedApplication> _allApplications;
        private List<ActivatedApplication> _allApplicationsXML;
        private string _defaultUserLanguage;
        private ExternalAddressBookMapper _addressBookMapper;
        private bool _isRemovableMemorySupported;
        private string _defaultScreen;
        private string _defaultOperation;
        /// <summary>
        /// The first six power-user flags feed IsPowerUserSettingsSupported.
        /// _powerUserDefaultUserName is exposed only through IsPowerUserDefaultUserName.
        /// </summary>
        private bool _powerUserSupportPaperSetting;
        private bool _powerUserAddressBook;
        private bool _powerUserAuthJobAccDocBox;
        private bool _powerUserNetworkSetting;
        private bool _powerUserBasicSetting;
        private bool _powerUserAdvanceSetting;
        private bool _powerUserDefaultUserName;
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Only DefaultUserLanguage gets a non-default value, so it is not null on a fresh
        /// instance, while every other reference property starts out null.
        /// </summary>
        public UserModel()
        {
            DefaultUserLanguage = string.Empty;
        }

        #endregion

        #region Function
        /// <summary>
        /// A MaxUsers of 0, which is the value when max-users is missing, counts as unsupported,
        /// and so does any negative value.
        /// </summary>
        public bool IsUsersSupported()
        {
            return (MaxUsers > 0);
        }
        /// <summary>
        /// This check and the null checks after it report only whether the catalogue listed the
        /// field, not the field's length or character set.
        /// </summary>
        public bool IsNameSupported()
        {
            return (UserName != null);
        }
        public bool IsCloudUserNameSupported()
        {
            return (CloudUserName != null);
        }
        /// <summary>
        /// Both OAuth2 descriptions must exist, so a catalogue that lists only the user-name entry
        /// gives false.
        /// </summary>
        public bool IsOAuth2Supported()
        {
            return (OAuth2UserName != null) && (OAuth2Password != null);
        }
        public bool IsLoginSupported()
        {
            return (UserLogin != null);
        }
        public bool IsPasswordSupported()
        {
            return (UserPassword != null);
        }
        public bool IsEmailSupported()
        {
            return (UserEmail != null);
        }
        public bool IsDomainNameSupported()
        {
            return (UserDomainName != null);
        }
        public bool IsAuthTypeSupported()
        {
            return (UserAuthType != null);
        }
        public bool IsGroupIdSupported()
        {
            return (UserGroupId != null);
        }
        public bool IsAuthoritySupported()
        {
            return (UserAuthority != null);
        }
        public bool IsAccountCodeSupported()
        {
            return (UserAccountCode != null);
        }
        public bool IsAccountIdSupported()
        {
            return (UserAccountId != null);
        }
        public bool IsNameKanaSupported()
        {
            return (UserNameKana != null);
        }
        public bool IsLDAPEnabledSupported()
        {
            return (_userIsLdapEnabled != null);
        }
        /// <summary>
        /// Depends only on the count from max-simple-logins, not on whether the simple-login field
        /// descriptions are set.
        /// </summary>
        public bool IsSimpleLoginsSupported()
        {
            return (MaxSipleLogins > 0);
        }
        /// <summary>
        /// Returns true only when the simple-login user-name field exists and its CharacterSet
        /// equals UPN ignoring case. For example, chars="upn" gives true, chars="ascii" gives
        /// false, and a missing field gives false.
        /// </summary>
        public bool IsLoginUserNameUpnFormatSupported()
        {
            if (SimpleLoginUserName != null)
            {
                return SimpleLoginUserName.CharacterSet.Equals("UPN", StringComparison.OrdinalIgnoreCase);
            }
            
            return false;
        }
        /// <summary>
        /// Any one of nine flags is enough. SupportStoringInBoxCheckingwithJobBox and the duplex,
        /// combine and eco-print descriptions are not part of this test, so a model offering only
        /// those reports false.
        /// </summary>
        public bool IsJobAuthorizationSettingsSupported()
        {
            return SupportPrintBlackAndWhite || SupportPrintFullColor || SupportCopyBlackAndWhite ||
                SupportCopySingleColor || SupportCopyFullColor || SupportFaxTx || SupportSend ||
                SupportStoreInBox || SupportStoringInMemory;
        }
        /// <summary>
        /// Any one of the six power-user capability flags is enough, and IsPowerUserDefaultUserName
        /// is not counted.
        /// </summary>
        public bool IsPowerUserSettingsSupported()
        {
            return SupportPowerUserPaperSetting || SupportPowerUserAddressBook || SupportPowerUserAuthJobAccDocBox ||
                SupportPowerUserNetworkSetting || SupportPowerUserBasicSetting || SupportPowerUserAdvanceSetting;
        }
        #endregion

        #region Properties

        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        public string ModelType
        {
            get { return _modelType; }
            set { _modelType = value; }
        }

        /// <summary>
        /// Read by IsUsersSupported, so setting it to 0 or below through this setter turns user
        /// support off for every holder of this instance.
        /// </summary>
        public int MaxUsers
        {
            get { return _maxUsers; }
            set { _maxUsers = value; }
        }

        public bool IsDeleteDefaultAdmin
        {
            get { return _deleteDefaultAdmin; }
            set { _deleteDefaultAdmin = value; }
        }
        /// <summary>
        /// Null unless the catalogue lists the user-name field, which is exactly what
        /// IsNameSupported checks.
        /// </summary>
        public FieldDescription UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        public FieldDescription UserLogin
        {
            get { return _userLogin; }
            set { _userLogin = value; }
        }
        public FieldDescription UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }
        public FieldDescription UserEmail
        {
            get { return _userEmail; }
            set { _userEmail = value; }
        }
        public FieldDescription UserDomainName
        {
            get { return _userDomainName; }
            set { _userDomainName = value; }
        }
        public FieldDescription UserAuthType
        {
            get { return _userAuthType; }
            set { _userAuthType = value; }
        }
        public FieldDescription UserGroupId
        {
            get { return _userGroupId; }
            set { _userGroupId = value; }
        }
        public FieldDescription UserAccountCode
        {
            get { return _userAccountCode; }
            set { _userAccountCode = value; }
        }
        public FieldDescription UserAccountId
        {
            get { return _userAccountId; }
            set { _userAccountId = value; }
        }
        public FieldDescription UserAuthority
        {
            get { return _userAuthority; }
            set { _userAuthority = value; }
        }
        public FieldDescription UserNameKana
        {
            get { return _userNameKana; }
            set { _userNameKana = value; }
        }

        /// <summary>
        /// The cloud and OAuth2 descriptions follow the same rule, where null means the catalogue
        /// has no such field.
        /// </summary>
        public FieldDescription CloudUserName
        {
            get { return _cloudUserName; }
            set { _cloudUserName = value; }
        }
        public FieldDescription CloudUserNameChecking
        {
            get { return _cloudUserNameChecking; }
            set { _cloudUserNameChecking = value; }
        }
        public FieldDescription OAuth2UserName
        {
            get { return _oAuth2UserName; }
            set { _oAuth2UserName = value; }
        }
        public FieldDescription OAuth2Password
        {
            get { return _oAuth2Password; }
            set { _oAuth2Password = value; }
        }

        public FieldDescription UserLanguage
        {
            get { return _userLanguage; }
            set { _userLanguage = value; }
        }
        public FieldDescription UserDefaultLanguageSetting
        {
            get { return _userDefaultLanguageSetting; }
            set { _userDefaultLanguageSetting = value; }
        }
        /// <summary>
        /// This is a plain string, not a FieldDescription. The constructor starts it as empty, and
        /// UserModelLoader does not change it.
        /// </summary>
        public string DefaultUserLanguage
        {
            get
            {
                return _defaultUserLanguage;
            }
            set
            {
                _defaultUserLanguage = value;
            }
        }
        /// <summary>
        /// Paired with AllKeyboardLanguages, which UserModelLoader fills from the same catalogue
        /// element.
        /// </summary>
        public FieldDescription UserKeyboardLanguageSetting
        {
            get { return _userKeyboardLanguageSetting; }
            set { _userKeyboardLanguageSetting = value; }
        }
        public FieldDescription UserDefaultOperation
        {
            get { return _userDefaultOperation; }
            set { _userDefaultOperation = value; }
        }
        public FieldDescription UserDefaultSystemUserSetting
        {
            get { return _userDefaultSystemUserSetting; }
            set { _userDefaultSystemUserSetting = value; }
        }
        public FieldDescription UserSendDefaultOperation
        {
            get { return _userSendDefaultOperation; }
            set { _userSendDefaultOperation = value; }
        }
        public FieldDescription UserDefaultAddressBook
        {
            get { return _userDefaultAddressBook; }
            set { _userDefaultAddressBook = value; }
        }
        public FieldDescription UserFavApplDefaultOperation
        {
            get { return _userFavApplDefaultOperation; }
            set { _userFavApplDefaultOperation = value; }
        }
        public FieldDescription UserIdCardInformation
        {
            get { return _userIdCardInformation; }
            set { _userIdCardInformation = value; }
        }
        public FieldDescription UserDefaultApplication
        {
            get { return _userDefaultApplication; }
            set { _userDefaultApplication = value; }
        }
        public bool SupportExternalAddressBook
        {
            get { return _supportExternalAddressBook; }
            set { _supportExternalAddressBook = value; }
        }

        public bool SupportPersonalizationForNetworkUserOnly
        {
            get { return _supportPersonalizationForNetworkUserOnly; }
            set { _supportPersonalizationForNetworkUserOnly = value; }
        }

        public bool SupportPrintBlackAndWhite
        {
            get { return _supportPrintBlackAndWhite; }
            set { _supportPrintBlackAndWhite = value; }
        }
        public bool SupportPrintFullColor
        {
            get { return _supportPrintFullColor; }
            set { _supportPrintFullColor = value; }
        }
        public bool SupportCopyBlackAndWhite
        {
            get { return _supportCopyBlackAndWhite; }
            set { _supportCopyBlackAndWhite = value; }
        }
        public bool SupportCopySingleColor
        {
            get { return _supportCopySingleColor; }
            set { _supportCopySingleColor = value; }
        }
        public bool SupportCopyFullColor
        {
            get { return _supportCopyFullColor; }
            set { _supportCopyFullColor = value; }
        }
        /// <summary>
        /// Although its name starts with Support, this holds a FieldDescription rather than a bool,
        /// and its allowed values are in AllSupportDuplex.
        /// </summary>
        public FieldDescription SupportDuplex
        {
            get { return _supportDuplex; }
            set { _supportDuplex = value; }
        }
        public FieldDescription SupportCombine
        {
            get { return _supportCombine; }
            set { _supportCombine = value; }
        }
        public FieldDescription SupportEcoPrint
        {
            get { return _supportEcoPrint; }
            set { _supportEcoPrint = value; }
        }
        public bool SupportFaxTx
        {
            get { return _supportFaxTx; }
            set { _supportFaxTx = value; }
        }
        public bool SupportSend
        {
            get { return _supportSend; }
            set { _supportSend = value; }
        }
        public bool SupportStoreInBox
        {
            get { return _supportStoreInBox; }
            set { _supportStoreInBox = value; }
        }
        public bool SupportStoringInBoxCheckingwithJobBox
        {
            get { return _supportStoringInBoxCheckingwithJobBox; }
            set { _supportStoringInBoxCheckingwithJobBox = value; }
        }
        public bool SupportStoringInMemory
        {
            get { return _supportStoringInMemory; }
            set { _supportStoringInMemory = value; }
        }
        public bool SupportPowerUserPaperSetting
        {
            get { return _powerUserSupportPaperSetting; }
            set { _powerUserSupportPaperSetting = value; }
        }

        public bool SupportPowerUserAddressBook
        {
            get { return _powerUserAddressBook; }
            set { _powerUserAddressBook = value; }
        }
        public bool SupportPowerUserAuthJobAccDocBox
        {
            get { return _powerUserAuthJobAccDocBox; }
            set { _powerUserAuthJobAccDocBox = value; }
        }
        public bool SupportPowerUserNetworkSetting
        {
            get { return _powerUserNetworkSetting; }
            set { _powerUserNetworkSetting = value; }
        }
        public bool SupportPowerUserBasicSetting
        {
            get { return _powerUserBasicSetting; }
            set { _powerUserBasicSetting = value; }
        }
        public bool SupportPowerUserAdvanceSetting
        {
            get { return _powerUserAdvanceSetting; }
            set { _powerUserAdvanceSetting = value; }
        }
        public bool IsPowerUserDefaultUserName
        {
            get { return _powerUserDefaultUserName; }
            set { _powerUserDefaultUserName = value; }
        }

        /// <summary>
        /// Set from max-simple-logins, and 0 when that attribute is absent.
        /// </summary>
        public int MaxSipleLogins
        {
            get { return _maxSipleLogins; }
            set { _maxSipleLogins = value; }
        }

        public FieldDescription SimpleLoginName
        {
            get { return _simpleLoginName; }
            set { _simpleLoginName = value; }
        }

        public FieldDescription SimpleLoginUserName
        {
            get { return _simpleLoginUserName; }
            set { _simpleLoginUserName = value; }
        }

        public FieldDescription SimpleLoginPassword
        {
            get { return _simpleLoginPassword; }
            set { _simpleLoginPassword = value; }
        }

        public bool SupportSimpleLoginIconSet2
        {
            get { return _supportSimpleLoginIconSet2; }
            set { _supportSimpleLoginIconSet2 = value; }
        }

        /// <summary>
        /// The list setters replace the reference, so code still holding the old list does not see
        /// a newly assigned one.
        /// </summary>
        public List<string> AllLanguages
        {
            get { return _allLanguages; }
            set { _allLanguages = value; }
        }
        public List<string> AllOperations
        {
            get { return _allOperations; }
            set { _allOperations = value; }
        }
        public List<string> AllDefaultLanguageSetting
        {
            get { return _allDefaultLanguageSetting; }
            set { _allDefaultLanguageSetting = value; }
        }
        public List<string> AllKeyboardLanguages
        {
            get { return _allKeyboardLanguages; }
            set { _allKeyboardLanguages = value; }
        }
        public List<string> AllDefaultSystemUserSetting
        {
            get { return _allDefaultSystemUserSetting; }
            set { _allDefaultSystemUserSetting = value; }
        }
        public List<string> AllSendOperations
        {
            get { return _allSendOperations; }
            set { _allSendOperations = value; }
        }
        public List<string> AllFavApplOperations
        {
            get { return _allFavApplOperations; }
            set { _allFavApplOperations = value; }
        }
        public List<string> AllAddressBookTypes
        {
            get { return _allAddressBookTypes; }
            set { _allAddressBookTypes = value; }
        }
        public List<string> AllSupportDuplex
        {
            get { return _allSupportDuplex; }
            set { _allSupportDuplex = value; }
        }
        public List<string> AllSupportCombine
        {
            get { return _allSupportCombine; }
            set { _allSupportCombine = value; }
        }
        public List<string> AllSupportEcoPrint
        {
            get { return _allSupportEcoPrint; }
            set { _allSupportEcoPrint = value; }
        }
        public List<ActivatedApplication> AllApplications
        {
            get { return _allApplications; }
            set { _allApplications = value; }
        }
        public List<ActivatedApplication> AllApplicationsXML
        {
            get { return _allApplicationsXML; }
            set { _allApplicationsXML = value; }
        }

        /// <summary>
        /// UserModelLoader leaves this null, so callers must not assume a mapper exists because
        /// SupportExternalAddressBook is true.
        /// </summary>
        public ExternalAddressBookMapper AddressBookMapper
        {
            get { return _addressBookMapper; }
            set { _addressBookMapper = value; }
        }

        public bool IsRemovableMemorySupported
        {
            get { return _isRemovableMemorySupported; }
            set { _isRemovableMemorySupported = value; }
        }

        public string DefaultScreen
        {
            get { return _defaultScreen; }
            set { _defaultScreen = value; }
        }
        public string DefaultOperation
        {
            get { return _defaultOperation; }
            set { _defaultOperation = value; }
        }
        #endregion
    }
}
