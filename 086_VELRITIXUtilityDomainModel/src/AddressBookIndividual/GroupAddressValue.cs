/*
 * Holds one group entry of an individual address book: a numeric id, display names and five arrays
 * of contact ids, one for each destination kind (FTP, SMB, fax, mail and iFax). DataContract
 * serialization writes the group under the contract name "group", using the member names given in
 * each DataMember; SubmittedId and the static Type are left out. Equals compares the id, both
 * names and the contents of the arrays. GetTypedClone returns a copy whose arrays are separate
 * from the original's. BackupId copies the current Id into SubmittedId, and later changes to Id do
 * not touch that copy.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "group")]
    public class GroupAddressValue:IEquatable<GroupAddressValue>, IAddressBookIndividualItem
    {

        #region Properties

        /// <summary>
        /// A new entry carries -1 as its id until one is assigned; both the parameterless
        /// constructor and the _id initializer use this value.
        /// </summary>
        public const int DefaultNewId = -1;

        private const AddressBookIndividualEntryType EntryType = AddressBookIndividualEntryType.Group;

        /// <summary>
        /// This property is static, so one value is shared by every instance, and setting it
        /// through any group changes it for all of them.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public static AddressBookIndividualEntryType Type { get; set; } = AddressBookIndividualEntryType.Group;

        /// <summary>
        /// Serialized as "number". The setter stores any int, including -1; the annotations only
        /// take effect when code reads them for validation.
        /// </summary>
        [DataMember(Name = "number")]
        [Required]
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

        /// <summary>
        /// Serialized as "oldNumber". It starts at -1 like Id, and this class only stores and
        /// returns it.
        /// </summary>
        [DataMember(Name = "oldNumber")]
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

        /// <summary>
        /// StringLength(64) limits the name for validators that read the annotations. The setter
        /// itself accepts any string, including null.
        /// </summary>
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
        /// Each of the five arrays holds the contact ids for one destination kind. Order matters,
        /// because Equals compares the arrays with SequenceEqual, so {1, 2} and {2, 1} make two
        /// different groups.
        /// </summary>
        [DataMember(Name = "ftpContacts")]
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

        [DataMember(Name = "smbContacts")]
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

        [DataMember(Name = "faxContacts")]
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

        [DataMember(Name = "mailContacts")]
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

        [DataMember(Name = "iFaxContacts")]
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

        /// <summary>
        /// Holds the id that BackupId copied in; IgnoreDataMember keeps it out of serialization.
        /// </summary>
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
        private int _id = -1;
        private int _idOld = -1;
        /// <summary>
        /// Every destination array starts empty, never null, so the list reads in Equals and the
        /// Clone calls in GetTypedClone work on a fresh instance.
        /// </summary>
        private int[] _idFTP = new int[0];
        private int[] _idSMB = new int[0];
        private int[] _idFAX = new int[0];
        private int[] _idMail = new int[0];
        private int[] _idIFax = new int[0];
        /// <summary>
        /// Names start as empty strings rather than null, so two freshly built groups compare
        /// equal.
        /// </summary>
        private string _displayName = string.Empty;
        private string _displayNameKana = string.Empty;

        #endregion
        #endregion

        public GroupAddressValue()
        {
            Id = DefaultNewId;
        }

        /// <summary>
        /// Sets only Id; every other member keeps its field initializer.
        /// </summary>
        public GroupAddressValue(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Compares Id, both names and the members, in order, of the FTP, SMB, FAX, Mail and iFax
        /// arrays.
        /// </summary>
        public bool Equals(GroupAddressValue groupAddressValue)
        {
            // With a null argument, ?. yields a null int?, which never equals Id. Null therefore
            // returns false here, and the later lines never dereference the argument.
            if (this.Id != groupAddressValue?.Id)
            {
                return false;
            }
            // The static object.Equals treats two nulls as a match and one null as a mismatch;
            // otherwise it compares the strings by value.
            if (!Equals(DisplayName, groupAddressValue.DisplayName))
            {
                return false;
            }
            if (!Equals(DisplayNameKana, groupAddressValue.DisplayNameKana))
            {
                return false;
            }
            // A null array on the argument counts as a match for that kind and skips the
            // comparison. SequenceEqual is called on this instance's array.
            if (groupAddressValue.IdFTP != null && !IdFTP.SequenceEqual(groupAddressValue.IdFTP))
            {
                return false;
            }
            if (groupAddressValue.IdSMB != null && !IdSMB.SequenceEqual(groupAddressValue.IdSMB))
            {
                return false;
            }
            if (groupAddressValue.IdFAX != null && !IdFAX.SequenceEqual(groupAddressValue.IdFAX))
            {
                return false;
            }
            if (groupAddressValue.IdIFax != null && !IdIFax.SequenceEqual(groupAddressValue.IdIFax))
            {
                return false;
            }
            // Mail is checked last under the same rule that a null counts as a match, and its
            // result is returned directly.
            return groupAddressValue.IdMail == null || IdMail.SequenceEqual(groupAddressValue.IdMail);
        }
        /// <summary>
        /// Identical references return true at once. Any other object goes through the as-cast, so
        /// a null or an object of another type becomes null and gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return Equals(obj as GroupAddressValue);
        }

        /// <summary>
        /// Every instance returns 0, so hash-based collections put all groups in one bucket and
        /// rely on Equals. The result stays consistent with Equals whatever the fields hold.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        #region clone routine

        public GroupAddressValue GetTypedClone()
        {
            // MemberwiseClone copies the ids and the name references. Strings are immutable, so
            // sharing them keeps the two objects independent, but the arrays would be shared,
            // which is why the lines below copy them.
            GroupAddressValue clone = (GroupAddressValue)MemberwiseClone();
            // Each array is copied so that editing the clone's contact ids leaves the original
            // untouched. Each array must be non-null here, because Clone is called on it.
            clone.IdFAX = (int[])clone.IdFAX.Clone();
            clone.IdFTP = (int[])clone.IdFTP.Clone();
            clone.IdIFax = (int[])clone.IdIFax.Clone();
            clone.IdMail = (int[])clone.IdMail.Clone();
            clone.IdSMB = (int[])clone.IdSMB.Clone();
            return clone;
        }

        /// <summary>
        /// Gives the same copy as GetTypedClone, typed as object for callers that work through that
        /// type.
        /// </summary>
        public object Clone()
        {
            return GetTypedClone();
        }

        #endregion

        /// <summary>
        /// Returns Group directly, so the result does not depend on later assignments to the static
        /// Type.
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
