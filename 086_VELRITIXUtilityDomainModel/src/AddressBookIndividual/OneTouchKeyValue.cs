/*
 * Describes one one-touch key entry in an individual address book for data-contract serialization,
 * with validation limits and a localization key on each shown field. A new entry's Id starts at
 * whatever DefaultNewId holds, initially -1. BackupId copies the current Id into SubmittedId,
 * which is not serialized. GetTypedClone returns a shallow copy of the entry.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "oneTouchKey")]
    public class OneTouchKeyValue : IAddressBookIndividualItem
    {
        private AddressBookIndividualEntryType _type = DefaultType;

        /// <summary>
        /// Public and not readonly, so changing it alters the starting Id of every instance created
        /// afterwards.
        /// </summary>
        public static int DefaultNewId = -1;
        private static AddressBookIndividualEntryType DefaultType = AddressBookIndividualEntryType.OneTouchKey;

        [IgnoreDataMember]
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public AddressBookIndividualEntryType Type
        {
            get => _type;
            set => _type = value;
        }

        private string _displayName;
        /// <summary>
        /// Starts at DefaultNewId rather than 0, so an entry not yet given a number is
        /// distinguishable from key 0.
        /// </summary>
        private int _number = DefaultNewId;
        private int _addressId;
        private OneTouchAddressType _addressType;
        private int _oldNumber;
        private int _submittedId;

        /// <summary>
        /// Serialized as "number" even though the property is named Id.
        /// </summary>
        [DataMember(Name = "number")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id
        {
            get => _number;
            set => _number = value;
        }

        [DataMember(Name = "displayName")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName
        {
            get => _displayName;
            set => _displayName = value;
        }

        [DataMember(Name = "addressId")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSID_LABEL")]
        public int AddressId
        {
            get => _addressId;
            set => _addressId = value;
        }

        [DataMember(Name = "addressType")]
        [Required]
        [Range(1,6)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSTYPE_LABEL")]
        public OneTouchAddressType AddressType
        {
            get => _addressType;
            set => _addressType = value;
        }

        [DataMember(Name = "oldNumber")]
        public int IdOld
        {
            get => _oldNumber;
            set => _oldNumber = value;
        }

        /// <summary>
        /// Kept out of serialization and filled by BackupId.
        /// </summary>
        [IgnoreDataMember]
        public int SubmittedId
        {
            get => _submittedId;
            set => _submittedId = value;
        }

        /// <summary>
        /// The fields are enums, ints and an immutable string, so this shallow copy shares no
        /// mutable state with the original.
        /// </summary>
        public OneTouchKeyValue GetTypedClone()
        {
            return (OneTouchKeyValue)MemberwiseClone();
        }

        public static AddressBookIndividualEntryType GetDefaultType() => DefaultType;

        /// <summary>
        /// With Id 5, calling this and then setting Id to 7 leaves SubmittedId at 5. Calling it
        /// again overwrites the earlier copy.
        /// </summary>
        public void BackupId()
        {
            SubmittedId = Id;
        }
    }
}
