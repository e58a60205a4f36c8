/*
 * Models a group entry of an individual address book, tied to a department through IndvID. It
 * holds a group id, display names and five arrays of contact ids for FTP, SMB, fax, mail and iFax.
 * The class has no DataContract, so DataContractSerializer includes every public read/write
 * property except SubmittedId, which IgnoreDataMember excludes. Equals compares the id, the names
 * and the array lengths. GetTypedClone copies the arrays so a clone can be edited on its own, and
 * BackupId keeps the current Id in SubmittedId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public class IndvGroupAddressValue : IEquatable<IndvGroupAddressValue>, ICloneable, IAddressBookIndividualItem
    {

        #region Properties

        /// <summary>
        /// -1 marks a group that has no id yet; the parameterless constructor and _id both use it.
        /// </summary>
        public const int DefaultNewId = -1;

        private const AddressBookIndividualEntryType EntryType = AddressBookIndividualEntryType.Group;

        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public AddressBookIndividualEntryType Type { get; set; } = EntryType;


        /// <summary>
        /// Neither constructor sets this department id, so it starts at 0, while Id and IdOld start
        /// at -1.
        /// </summary>
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DEPARTMENTID_LABEL")]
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

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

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
        /// Holds the contact ids for each destination kind. Equals looks only at the array lengths,
        /// not at the values.
        /// </summary>
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDFTP_LABEL")]
        public int[] IdFTP
        {
            get
            {
                return _idFTP;
            }
            set
            {
                _idFTP = value;
            }
        }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDSMB_LABEL")]
        public int[] IdSMB
        {
            get
            {
                return _idSMB;
            }
            set
            {
                _idSMB = value;
            }
        }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDFAX_LABEL")]
        public int[] IdFAX
        {
            get
            {
                return _idFAX;
            }
            set
            {
                _idFAX = value;
            }
        }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDMAIL_LABEL")]
        public int[] IdMail
        {
            get
            {
                return _idMail;
            }
            set
            {
                _idMail = value;
            }
        }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDIFAX_LABEL")]
        public int[] IdIFax
        {
            get
            {
                return _idIFax;
            }
            set
            {
                _idIFax = value;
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
        private int _indvId;
        private int _id = -1;
        private int _idOld = -1;
        private int[] _idFTP = new int[0];
        private int[] _idSMB = new int[0];
        private int[] _idFAX = new int[0];
        private int[] _idMail = new int[0];
        private int[] _idIFax = new int[0];
        private string _displayName = "";
        private string _displayNameKana = "";

        #endregion
        #endregion

        public IndvGroupAddressValue()
        {
            Id = DefaultNewId;
        }

        /// <summary>
        /// Sets only Id; IndvID stays at 0.
        /// </summary>
        public IndvGroupAddressValue(int id)
        {
            Id = id;
        }

        #region Equals and Clone routine

        /// <summary>
        /// Compares Id and both names by value, then only the lengths of the FTP, SMB, FAX and Mail
        /// arrays: {1, 2} and {3, 4} match, but {1} and {1, 2} do not. IdIFax and IndvID are not
        /// compared, and a null array on the argument counts as a match.
        /// </summary>
        public bool Equals(IndvGroupAddressValue groupAddressValue)
        {
            if (groupAddressValue == null)
            {
                return false;
            }

            if (_id != groupAddressValue._id)
                return false;
            // The static object.Equals treats two null names as a match.
            if (!Equals(_displayName, groupAddressValue._displayName))
                return false;
            if (!Equals(_displayNameKana, groupAddressValue._displayNameKana))
                return false;
            if (groupAddressValue._idFTP != null && _idFTP.Length != groupAddressValue._idFTP.Length)
                return false;
            if (groupAddressValue._idSMB != null && _idSMB.Length != groupAddressValue._idSMB.Length)
                return false;
            if (groupAddressValue._idFAX != null && _idFAX.Length != groupAddressValue._idFAX.Length)
                return false;
            if (groupAddressValue._idMail != null && _idMail.Length != groupAddressValue._idMail.Length)
                return false;

            return true;
        }

        /// <summary>
        /// Identical references return true. Any other object goes through the as-cast, so a null
        /// or an object of another type gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return Equals(obj as IndvGroupAddressValue);
        }

        /// <summary>
        /// Every group returns 0, so hash collections rely on Equals to tell groups apart.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        #region clone routine

        public IndvGroupAddressValue GetTypedClone()
        {
            // MemberwiseClone leaves the arrays shared, so the lines below give the clone its own
            // copies. Each field must be non-null for Clone to be called on it.
            IndvGroupAddressValue clone = (IndvGroupAddressValue)MemberwiseClone();
            clone._idFAX = (int[])clone._idFAX.Clone();
            clone._idFTP = (int[])clone._idFTP.Clone();
            clone._idIFax = (int[])clone._idIFax.Clone();
            clone._idMail = (int[])clone._idMail.Clone();
            clone._idSMB = (int[])clone._idSMB.Clone();
            return clone;
        }

        public object Clone()
        {
            return GetTypedClone();
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns Group, the same value as EntryType and the default of Type.
        /// </summary>
        public static AddressBookIndividualEntryType GetDefaultType()
        {
            return AddressBookIndividualEntryType.Group;
        }

        public void BackupId()
        {
            SubmittedId = Id;
        }
    }
}
