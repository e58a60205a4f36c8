/*
 * Stores one user record as read-write properties backed by fields with defaults: numeric ids,
 * login and password strings, e-mail and domain, default-setting strings and two groups of bool
 * flags. Every property is a DataMember of the AddressBookIndividualUser contract, and all but
 * five also carry NonSerializableAB. UsersListValue finds entries by UserID, treats UserLogin plus
 * UserAuthType as the identity when adding, and reads and writes IsUserSelected to track
 * selection. Clone returns a field-by-field copy.
 */
using System;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AddressBook;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    /// <summary>
    /// DataContractSerializer creates instances without running constructors or field initializers,
    /// so any member missing from incoming data keeps the CLR default: strings become null rather
    /// than string.Empty, and the nine _restr bool fields become false rather than true. Code
    /// reading a deserialized instance cannot rely on the defaults declared below.
    /// </summary>
    [DataContract(Name = "AddressBookIndividualUser")]
    public class UsersValue : ICloneable
    {
        #region Constants

        /// <summary>
        /// A public const, so its value is copied into each calling assembly at compile time;
        /// changing the text here reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string NOT_SUPPORTED = "N/A";

        /// <summary>
        /// Nested enum with implicit values Local 0, Network 1, AUTH_INFO_DEVICE 2,
        /// AUTH_INFO_NETWORK 3. UserAuthType below is a string, so the auth-type comparisons in
        /// UsersListValue compare text, not these numbers.
        /// </summary>
        public enum AUTHENTICATION_TYPE
        {
            Local, Network,
            // Members the callers use.
            AUTH_INFO_DEVICE,
            AUTH_INFO_NETWORK
        }

        #endregion

        #region Private Members
        private int _userID;
        private int _indvID;
        /// <summary>
        /// An int rather than a bool, set through the constructor's isLDAPEnabled or the
        /// IsLDAPEnabled property, with 0 as default.
        /// </summary>
        private int _isLDAPEnabled;
        private int _userGroupID;
        private int _userAuthority;
        /// <summary>
        /// String fields default to string.Empty so getters on a constructed instance return
        /// non-null text; _userNewLogin and _userIdCardInformation have no initializer and start
        /// null, and any setter or constructor argument can still store null.
        /// </summary>
        private string _userName = string.Empty;
        private string _userLogin = string.Empty;
        private string _userPassword = string.Empty;
        private string _userNewLogin;
        private string _userEmail = string.Empty;
        private string _userDomainName = string.Empty;
        private string _userAuthType = string.Empty;
        private string _userAccountCode = string.Empty;
        private string _userNameKana = string.Empty;
        private bool _isChangePassword = false;
        private bool _isDefaultAdmin = false;
        private string _userIdCardInformation;
        private string _userLanguage = string.Empty;
        private string _userKeyboardLanguage = string.Empty;
        private string _userDefaultOperation = string.Empty;
        private string _userDefaultLanguageSetting = string.Empty;
        private string _userDefaultSystemUserSetting = string.Empty;
        private string _userDefaultAddressBook = string.Empty;
        private string _userDefaultExternalAddressBook = string.Empty;
        private string _userSendDefaultOperation = string.Empty;
        private string _userDefaultApplication = string.Empty;
        private string _restrDuplex = string.Empty;
        private string _restrCombine = string.Empty;
        private string _restrEcoPrint = string.Empty;
        /// <summary>
        /// The nine _restr bool fields start true and the six _restPowerUser fields below start
        /// false; neither constructor changes them, so a freshly constructed instance has this
        /// pattern until a setter runs.
        /// </summary>
        private bool _restrPrintBlackAndWhite = true;
        private bool _restrPrintFullColor = true;
        private bool _restrCopyBlackAndWhite = true;
        private bool _restrCopySingleColor = true;
        private bool _restrCopyFullColor = true;
        private bool _restrFaxTX = true;
        private bool _restrSend = true;
        private bool _restrStoreInBox = true;
        private bool _restrStoringInMemory = true;

        private bool _restPowerUserPaperSetting = false;
        private bool _restPowerUserAddressBook = false;
        private bool _restPowerUserAuthJobAccDocBox = false;
        private bool _restPowerUserNetworkSetting = false;
        private bool _restPowerUserBasicSetting = false;
        private bool _restPowerUserAdvanceSetting = false;
        /// <summary>
        /// Selection flag driven by UsersListValue, which sets it in PopulateSelectedUsers and
        /// SelectSelectedUsers and filters on it in GetSelectedUsers.
        /// </summary>
        private bool _isUserSelected = false;
        private string _cloudusername = string.Empty;
        private string _cloudUserAuthenticationStatus = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its initializer value, with _isChangePassword and _isDefaultAdmin
        /// false.
        /// </summary>
        public UsersValue()
        {
            _isChangePassword = false;
            _isDefaultAdmin = false;
        }

        /// <summary>
        /// Copies the arguments into fields as given, so a null string argument replaces the
        /// string.Empty default; UsersListValue calls UserLogin.Equals on stored entries, so
        /// storing a null userLogin makes those lookups throw NullReferenceException. Members
        /// without a parameter, such as IndvID, UserNewLogin, UserIdCardInformation, the language
        /// and default-setting strings and all flags, keep their field defaults.
        /// </summary>
        public UsersValue(string userName, string userLogin, string userPassword, string userEmail,
                    string userDomainName, string userAuthType, int userGroupID, int userAuthority,
                    string userAccountCode, string userNameKana, int isLDAPEnabled, string cloudusername)
        {
            _userID = userGroupID;
            _userName = userName;
            _userLogin = userLogin;
            _userPassword = userPassword;
            _userEmail = userEmail;
            _userDomainName = userDomainName;
            _userAuthType = userAuthType;
            _userGroupID = userGroupID;
            _userAuthority = userAuthority;
            _userAccountCode = userAccountCode;
            _userNameKana = userNameKana;
            _isLDAPEnabled = isLDAPEnabled;
            _isChangePassword = false;
            _isDefaultAdmin = false;
            _cloudusername = cloudusername;
        }
        #endregion

        #region Properties

        [DataMember(Name = "indvID")]
        public int IndvID
        {
            get { return _indvID; }
            set { _indvID = value; }
        }

        /// <summary>
        /// Key for UsersListValue.GetUser, which compares it with a string id converted to int;
        /// PopulateSelectedUsers passes UserID.ToString() and GetUser converts it back.
        /// </summary>
        [DataMember(Name = "userId")]
        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        [DataMember(Name = "userName")]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// With UserAuthType this forms the identity UsersListValue.AddUser uses to reject
        /// duplicates; the comparison is String.Equals, ordinal and case-sensitive, so "Admin" and
        /// "admin" count as different users.
        /// </summary>
        [DataMember(Name = "userLogin")]
        public string UserLogin
        {
            get { return _userLogin; }
            set { _userLogin = value; }
        }

        /// <summary>
        /// DataContractSerializer itself looks only at DataMember here; NonSerializableAB is a
        /// custom attribute from the imported AddressBook namespace.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "userPassword")]
        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        /// <summary>
        /// Auto-properties initialized to string.Empty rather than field-backed; neither
        /// constructor sets them, and Clone copies their hidden backing fields as well.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "oauth2UserName")]
        public string Oauth2UserName { get; set; } = string.Empty;

        [NonSerializableAB]
        [DataMember(Name = "oauth2Password")]
        public string Oauth2Password { get; set; } = string.Empty;

        [NonSerializableAB]
        [DataMember(Name = "userEmail")]
        public string UserEmail
        {
            get { return _userEmail; }
            set { _userEmail = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userDomainName")]
        public string UserDomainName
        {
            get { return _userDomainName; }
            set { _userDomainName = value; }
        }

        /// <summary>
        /// Compared as text by UsersListValue.IsUserExists(UsersValue), and only after the login
        /// has matched.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "userAuthType")]
        public string UserAuthType
        {
            get { return _userAuthType; }
            set { _userAuthType = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userGroupID")]
        public int UserGroupID
        {
            get { return _userGroupID; }
            set { _userGroupID = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userAuthority")]
        public int UserAuthority
        {
            get { return _userAuthority; }
            set { _userAuthority = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userAccountCode")]
        public string UserAccountCode
        {
            get { return _userAccountCode; }
            set { _userAccountCode = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userNewLogin")]
        public string UserNewLogin
        {
            get { return _userNewLogin; }
            set { _userNewLogin = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userNameKana")]
        public string UserNameKana
        {
            get { return _userNameKana; }
            set { _userNameKana = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "isChangePassword")]
        public bool IsChangePassword
        {
            get { return _isChangePassword; }
            set { _isChangePassword = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "isDefaultAdmin")]
        public bool IsDefaultAdmin
        {
            get { return _isDefaultAdmin; }
            set { _isDefaultAdmin = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "isLDAPEnabled")]
        public int IsLDAPEnabled
        {
            get { return _isLDAPEnabled; }
            set { _isLDAPEnabled = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userLanguage")]
        public string UserLanguage
        {
            get { return _userLanguage; }
            set { _userLanguage = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userKeyboardLanguage")]
        public string UserKeyboardLanguage
        {
            get { return _userKeyboardLanguage; }
            set { _userKeyboardLanguage = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userDefaultOperation")]
        public string UserDefaultOperation
        {
            get { return _userDefaultOperation; }
            set { _userDefaultOperation = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userDefaultLanguageSetting")]
        public string UserDefaultLanguageSetting
        {
            get { return _userDefaultLanguageSetting; }
            set { _userDefaultLanguageSetting = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userDefaultSystemUserSetting")]
        public string UserDefaultSystemUserSetting
        {
            get { return _userDefaultSystemUserSetting; }
            set { _userDefaultSystemUserSetting = value; }
        }

        /// <summary>
        /// The serialized names come from the Name arguments, here userDefaultAdressBook and
        /// userDefaultExternalAdressBook below, not from the property names; renaming the property
        /// keeps the wire format, while editing Name means data written under the old name no
        /// longer maps to this property.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "userDefaultAdressBook")]
        public string UserDefaultAddressBook
        {
            get { return _userDefaultAddressBook; }
            set { _userDefaultAddressBook = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userDefaultExternalAdressBook")]
        public string UserDefaultExternalAddressBook
        {
            get { return _userDefaultExternalAddressBook; }
            set { _userDefaultExternalAddressBook = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userSendDefaultOperation")]
        public string UserSendDefaultOperation
        {
            get { return _userSendDefaultOperation; }
            set { _userSendDefaultOperation = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userIdCardInformation")]
        public string UserIdCardInformation
        {
            get { return _userIdCardInformation; }
            set { _userIdCardInformation = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "userDefaultApplication")]
        public string UserDefaultApplication
        {
            get { return _userDefaultApplication; }
            set { _userDefaultApplication = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrPrintBlackAndWhite")]
        public bool RestrPrintBlackAndWhite
        {
            get { return _restrPrintBlackAndWhite; }
            set { _restrPrintBlackAndWhite = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrPrintFullColor")]
        public bool RestrPrintFullColor
        {
            get { return _restrPrintFullColor; }
            set { _restrPrintFullColor = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrCopyBlackAndWhite")]
        public bool RestrCopyBlackAndWhite
        {
            get { return _restrCopyBlackAndWhite; }
            set { _restrCopyBlackAndWhite = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrCopySingleColor")]
        public bool RestrCopySingleColor
        {
            get { return _restrCopySingleColor; }
            set { _restrCopySingleColor = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrCopyFullColor")]
        public bool RestrCopyFullColor
        {
            get { return _restrCopyFullColor; }
            set { _restrCopyFullColor = value; }
        }

        /// <summary>
        /// RestrDuplex, RestrCombine and RestrEcoPrint are strings, not bools, and default to empty
        /// text.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "restrDuplex")]
        public string RestrDuplex
        {
            get { return _restrDuplex; }
            set { _restrDuplex = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrCombine")]
        public string RestrCombine
        {
            get { return _restrCombine; }

            set { _restrCombine = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrEcoPrint")]
        public string RestrEcoPrint
        {
            get { return _restrEcoPrint; }

            set { _restrEcoPrint = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrFaxTX")]
        public bool RestrFaxTX
        {
            get { return _restrFaxTX; }
            set { _restrFaxTX = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrSend")]
        public bool RestrSend
        {
            get { return _restrSend; }
            set { _restrSend = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrStoreInBox")]
        public bool RestrStoreInBox
        {
            get { return _restrStoreInBox; }
            set { _restrStoreInBox = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restrStoringInMemory")]
        public bool RestrStoringInMemory
        {
            get { return _restrStoringInMemory; }
            set { _restrStoringInMemory = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restPowerUserPaperSetting")]
        public bool RestPowerUserPaperSetting
        {
            get { return _restPowerUserPaperSetting; }
            set { _restPowerUserPaperSetting = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restPowerUserAddressBook")]
        public bool RestPowerUserAddressBook
        {
            get { return _restPowerUserAddressBook; }
            set { _restPowerUserAddressBook = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restPowerUserAuthJobAccDocBox")]
        public bool RestPowerUserAuthJobAccDocBox
        {
            get { return _restPowerUserAuthJobAccDocBox; }
            set { _restPowerUserAuthJobAccDocBox = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restPowerUserNetworkSetting")]
        public bool RestPowerUserNetworkSetting
        {
            get { return _restPowerUserNetworkSetting; }
            set { _restPowerUserNetworkSetting = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restPowerUserBasicSetting")]
        public bool RestPowerUserBasicSetting
        {
            get { return _restPowerUserBasicSetting; }
            set { _restPowerUserBasicSetting = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "restPowerUserAdvanceSetting")]
        public bool RestPowerUserAdvanceSetting
        {
            get { return _restPowerUserAdvanceSetting; }
            set { _restPowerUserAdvanceSetting = value; }
        }

        /// <summary>
        /// Clone copies this flag, so a clone of a selected user is also selected.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "isUserSelected")]
        public bool IsUserSelected
        {
            get { return _isUserSelected; }
            set { _isUserSelected = value; }
        }

        [NonSerializableAB]
        [DataMember(Name = "cloudUserName")]
        public string CloudUserName
        {
            get { return _cloudusername; }
            set { _cloudusername = value; }
        }

        /// <summary>
        /// One of the five properties without NonSerializableAB, with IndvID, UserID, UserName and
        /// UserLogin.
        /// </summary>
        [DataMember(Name = "cloudUserAuthenticationStatus")]
        public string CloudUserAuthenticationStatus
        {
            get { return _cloudUserAuthenticationStatus; }
            set { _cloudUserAuthenticationStatus = value; }
        }

        #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy, but every field here is an int, bool or immutable
        /// string, so the copy shares no mutable state and setting a property on it leaves the
        /// original unchanged. The result is typed object, so callers cast it back to UsersValue.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
