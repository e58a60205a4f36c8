/*
 * Models an individual address book entry of the property kind: a department id (IndvID), display
 * names, a sharing setting, a list of numbers, linked accounts and users, and clipboard state kept
 * only in memory. It also declares nested enums for sending mode, sharing scope, fax speed and
 * iFax settings, along with the nested AccountContent type and its IContent interface.
 * DataContract serialization writes only the members marked DataMember, under the contract name
 * "property"; Id itself has no DataMember. Equals looks only at IndvID and the two names, and
 * Clone makes a shallow copy, so copies share their lists and objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "property")]
    public class IndvAddressValue:ICloneable, IAddressBookIndividualItem
    {

        #region Enum
        public enum SENDINGMODETYPE
        {
            IFAX = 0,
            DIRECT_SMTP = 1
        }
        public enum SHAREDSETTINGTYPE
        {
            USAGE_AUTHORITY_SHARE = 0,
            USAGE_AUTHORITY_LIMITED_USERS = 1,
            USAGE_AUTHORITY_NOT_SHARE = 2
        }
        public enum FaxStartSpeed
        {
            BPS_33600 = 0,
            BPS_14400 = 1,
            BPS_9600 = 2
        }

        /// <summary>
        /// The values combine bit by bit: Default is 0x01 | 0x02 = 3, meaning both 200x100 and
        /// 200x200. Unknown is -1, which has every bit set, so test for it by equality rather than
        /// with flag checks.
        /// </summary>
        [Flags]
        public enum IFaxResolution
        {
            Unknown = -1,
            Res_Empty = 0x00,
            Res_200x100 = 0x01,
            Res_200x200 = 0x02,
            Res_200x400 = 0x04,
            Res_400x400 = 0x08,
            Res_600x600 = 0x10,
            Default = Res_200x100 | Res_200x200
        }
        public enum IFaxFileFormat
        {
            Unknown = -1,
            TIFF_MMR = 1,
            TIFF_MR = 2,
            TIFF_MH = 3,
            TIFF_JBIG = 4
        }
        public enum IFaxMode
        {
            Unknown = -1,
            Simple = 1,
            Full = 2
        }
        /// <summary>
        /// This uses the same bit scheme as IFaxResolution. Default equals A4_LTR (1) alone, and
        /// Unknown (-1) again has every bit set.
        /// </summary>
        [Flags]
        public enum IFaxPaperSize
        {
            Unknown = -1,
            Empty = 0x00,
            A4_LTR = 0x01,
            B4 = 0x02,
            A3_11x17 = 0x04,
            Default = A4_LTR
        }

        public enum FaxOnOff
        {
            On = 3,
            Off = 4
        }
        #region Port
        /// <summary>
        /// 21 and 445 are the standard ports for FTP and SMB.
        /// </summary>
        public const int FtpDefaultPort = 21;
        public const int SmbDefaultPort = 445;
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// -1 marks an entry that has no id yet; IndvID, IdOld and Id all start with it.
        /// </summary>
        public const int DefaultNewId = -1;
        private bool _newAddbook;
        private object _clipBoardLockObj;
        private List<object> _clipBoardItems;
        private string _clipBoardItemsDeviceId;
        private const AddressBookIndividualEntryType EntryType = AddressBookIndividualEntryType.Property;
 
        /// <summary>
        /// Unlike Type in GroupAddressValue, this is an instance property, so each entry holds its
        /// own value, starting at Property.
        /// </summary>
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public AddressBookIndividualEntryType Type { get; set; } = EntryType;

        /// <summary>
        /// Id has no DataMember, so DataContract serialization leaves it out. The constructors set
        /// IndvID, not Id, and BackupId copies Id, not IndvID.
        /// </summary>
        public int Id { get; set; } = DefaultNewId;

        /// <summary>
        /// Serialized as "departmentId". The constructors assign it, with -1 as the default.
        /// </summary>
        [DataMember(Name = "departmentId")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int IndvID
        {
            get
            {
                return _indvId;
            }
            set
            {
                _indvId = value;
            }
        }

        /// <summary>
        /// Besides the marker, IdOld has no DataMember, so it is already outside the DataContract
        /// form.
        /// </summary>
        [NonSerializableAB]
        public int IdOld
        {
            get
            {
                return _idOld;
            }
            set
            {
                _idOld = value;
            }
        }
        [DataMember(Name = "displayName")]
        [Required]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }
        /// <summary>
        /// This property has both NonSerializableAB and DataMember. DataContractSerializer acts
        /// only on DataMember, so it still writes the value as "displayNameKana".
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "displayNameKana")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
        public string DisplayNameKana
        {
            get
            {
                return _displayNameKana;
            }
            set
            {
                _displayNameKana = value;
            }
        }
        /// <summary>
        /// Serialized as "sharing"; the field starts at SharingType.Off.
        /// </summary>
        [DataMember(Name = "sharing")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SHARING_LABEL")]
        public SharingType Sharing
        {
            get
            {
                return _sharing;
            }
            set
            {
                _sharing = value;
            }
        }
        /// <summary>
        /// Not a DataMember, so it is never serialized; it starts as an empty list.
        /// </summary>
        [NonSerializableAB]
        public List<int> NumberList
        {
            get
            {
                return _numberList;
            }
            set
            {
                _numberList = value;
            }
        }

        [NonSerializableAB]
        public bool NewAddbook
        {
            get
            {
                return _newAddbook;
            }
            set
            {
                _newAddbook = value;
            }
        }

        [NonSerializableAB]
        [DataMember(Name = "indvAccountList")]
        public List<AccountContent> IndvAccountList
        {
            get
            {
                return _indvAccountList;
            }
            set
            {
                _indvAccountList = value;
            }
        }

        /// <summary>
        /// The getter builds a new list of AccountId values from IndvAccountList on every call, for
        /// example ["a", "b"] for accounts a and b. A null IndvAccountList gives a new empty list.
        /// Adding to the returned list therefore changes nothing in the entry.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "idAccounts")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ACCOUNTLIST_LABEL")]
        public List<string> IdAccounts
        {
            get
            {
                return IndvAccountList?.Select(c => c.AccountId).ToList() ?? new List<string>();
            }
            set
            {
                _idAccounts = value;
            }
        }

        [NonSerializableAB]
        [DataMember(Name = "userList")]
        public UsersListValue UserList
        {
            get
            {
                return _userList;
            }
            set
            {
                _userList = value;
            }
        }

        /// <summary>
        /// Works like IdAccounts: logins are read from UserList.Users on every call, and a null
        /// UserList or a null Users gives a new empty list.
        /// </summary>
        [NonSerializableAB]
        [DataMember(Name = "idUsers")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_USERLIST_LABEL")]
        public List<string> IdUsers
        {
            get
            {
                return UserList?.Users?.Select(c => c.UserLogin).ToList() ?? new List<string>();
            }
            set
            {
                _idUsers = value;
            }
        }
        /// <summary>
        /// The clipboard lock object, items and device id have no DataMember, so they live only in
        /// memory. They start as null.
        /// </summary>
        [NonSerializableAB]
        public object ClipBoardLockObj
        {
            get
            {
                return _clipBoardLockObj;
            }
            set
            {
                _clipBoardLockObj = value;
            }
        }

        [NonSerializableAB]
        public List<object> ClipBoardItems
        {
            get
            {
                return _clipBoardItems;
            }
            set
            {
                _clipBoardItems = value;
            }
        }

        [NonSerializableAB]
        public string ClipBoardItemsDeviceID
        {
            get
            {
                return _clipBoardItemsDeviceId;
            }
            set
            {
                _clipBoardItemsDeviceId = value;
            }
        }
        #region Non-serialized properties

        [IgnoreDataMember]
        public int SubmittedId
        {
            get
            {
                return _submittedId;
            }
            set
            {
                _submittedId = value;
            }
        }

        #endregion
        #region Non-serialized private data

        private int _submittedId;
        /// <summary>
        /// IndvID and IdOld start at -1 and the names start as empty strings, so two freshly built
        /// entries are Equal.
        /// </summary>
        private int _indvId = DefaultNewId;
        private int _idOld = DefaultNewId;
        private string _displayName = "";
        private string _displayNameKana = "";
        private SharingType _sharing = SharingType.Off;
        private List<int> _numberList = new List<int>();
        /// <summary>
        /// IndvAccountList and UserList start non-null, so a fresh entry's IdAccounts and IdUsers
        /// return empty lists.
        /// </summary>
        private List<AccountContent> _indvAccountList = new List<AccountContent>();
        private List<string> _idAccounts = new List<string>();
        private UsersListValue _userList = new UsersListValue();
        private List<string> _idUsers = new List<string>();

        #endregion

        #endregion

        #region Constructor

        public IndvAddressValue()
        {
            IndvID = DefaultNewId;
        }

        /// <summary>
        /// Sets only IndvID. Id stays at -1 whatever id is passed, so BackupId then stores -1 in
        /// SubmittedId.
        /// </summary>
        public IndvAddressValue(int id)
        {
            IndvID = id;
        }


        #endregion

        #region GroupContent

        /// <summary>
        /// Represents one linked account together with its UI state flags. IndvID, AccountId and
        /// AccountName carry no NonSerializableAB; every other property does.
        /// </summary>
        public class AccountContent : IEquatable<AccountContent>, IContent
        {
            private int _indvId;
            private bool _isChecked;
            private string _accountId = null;
            private string _accountName = null;
            private string _accountSubName = null;
            private bool _isChanged;
            public int IndvID
            {
                get
                {
                    return _indvId;
                }
                set
                {
                    _indvId = value;
                }
            }
            public string AccountId
            {
                get
                {
                    return _accountId;
                }
                set
                {
                    _accountId = value;
                }
            }
            public string AccountName
            {
                get
                {
                    return _accountName;
                }
                set
                {
                    _accountName = value;
                }
            }
            [NonSerializableAB]
            public string AccountSubName
            {
                get
                {
                    return _accountSubName;
                }
                set
                {
                    _accountSubName = value;
                }
            }
            [NonSerializableAB]
            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }
                set
                {
                    _isChecked = value;
                }
            }
            /// <summary>
            /// A new account starts visible, while the other flags start as false.
            /// </summary>
            private bool _isVisisble = true;

            [NonSerializableAB]
            public bool IsVisisble
            {
                get
                {
                    return _isVisisble;
                }
                set
                {
                    _isVisisble = value;
                }
            }

            [NonSerializableAB]
            public bool IsChanged
            {
                get
                {
                    return _isChanged;
                }
                set
                {
                    _isChanged = value;
                }
            }

            public AccountContent()
            { }
            public AccountContent(bool isChecked, string accountId, string accountName, string accountSubName)
            {
                IsChecked = isChecked;
                AccountId = accountId;
                AccountName = accountName;
                AccountSubName = accountSubName;
            }
            /// <summary>
            /// Compares IsChecked, AccountId, AccountName and AccountSubName, with strings compared
            /// by value. IndvID, IsVisisble and IsChanged play no part, so two accounts that differ
            /// only in IndvID are equal.
            /// </summary>
            public bool Equals(AccountContent other)
            {
                return IsChecked == other.IsChecked && AccountId == other.AccountId && AccountName == other._accountName && AccountSubName == other.AccountSubName;
            }
        }
        /// <summary>
        /// Declares the check, visibility and change flags that AccountContent implements.
        /// </summary>
        public interface IContent
        {
            bool IsChecked { get; set; }
            bool IsVisisble { get; set; }
            bool IsChanged { get; set; }
        }
        #endregion

        #region Equals and Clone routine

        /// <summary>
        /// This overload is protected, so outside callers reach it through Equals(object). Sharing,
        /// the lists, UserList and Id are not compared.
        /// </summary>
        protected bool Equals(IndvAddressValue indvAddressValue)
        {
            if (indvAddressValue == null)
            {
                return false;
            }

            if (_indvId != indvAddressValue._indvId)
                return false;
            if (!Equals(_displayName, indvAddressValue._displayName))
                return false;
            if (!Equals(_displayNameKana, indvAddressValue._displayNameKana))
                return false;

            return true;
        }

        /// <summary>
        /// Identical references return true at once. A null or an object of another type becomes
        /// null through the as-cast and gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return Equals(obj as IndvAddressValue);
        }

        /// <summary>
        /// Every entry returns 0, which stays consistent with Equals and leaves hash lookups to
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        #region clone routine

        /// <summary>
        /// Casts the result of Clone back to the entry type.
        /// </summary>
        public IndvAddressValue GetTypedClone()
        {
            return (IndvAddressValue)Clone();
        }

        /// <summary>
        /// MemberwiseClone copies field references, so the clone and the original share NumberList,
        /// IndvAccountList, UserList and the clipboard objects. Editing the contents of a list in
        /// one shows in the other, while assigning a new list to one does not.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns Property, matching EntryType and the starting value of Type.
        /// </summary>
        public static AddressBookIndividualEntryType GetDefaultType()
        {
            return AddressBookIndividualEntryType.Property;
        }

        /// <summary>
        /// Copies Id, which serialization leaves out, into SubmittedId.
        /// </summary>
        public void BackupId()
        {
            SubmittedId = Id;
        }
    }


}
