/*
 * Holds one one-touch key entry of an individual's address book: its id, display name, linked
 * individual and address, and the address type, with localization keys on the labelled properties.
 * Type starts at the shared static default, which GetDefaultType also returns. GetTypedClone makes
 * a shallow copy, and BackupId saves Id into SubmittedId, which data-contract serialization skips.
 */
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public class IndvOneTouchKeyValue : IAddressBookIndividualItem
    {
        /// <summary>
        /// This field is static and not readonly, so changing it alters the starting Type of later
        /// instances and what GetDefaultType returns.
        /// </summary>
        private static AddressBookIndividualEntryType DefaultType = AddressBookIndividualEntryType.OneTouchKey;

        private AddressBookIndividualEntryType _type = DefaultType;

        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public AddressBookIndividualEntryType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public static AddressBookIndividualEntryType GetDefaultType()
        {
            return DefaultType;
        }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id { get; set; }

        [NonSerializableAB]
        public int OldId { get; set; }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName { get; set; }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DEPARTMENTID_LABEL")]
        public int IndvID { get; set; }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSID_LABEL")]
        public int AddressId { get; set; }

        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSTYPE_LABEL")]
        public OneTouchAddressType AddressType { get; set; }

        public IndvOneTouchKeyValue GetTypedClone()
        {
            // The copy is shallow, but the strings cannot change and every other member is a value
            // type, so the clone shares nothing that can be changed.
            return (IndvOneTouchKeyValue)this.MemberwiseClone();
        }

        [NonSerializableAB]
        public string Detail { get; set; }

        public static int DefaultNewId = -1;

        public void BackupId()
        {
            // The saved value stays the same when Id is reassigned later.
            SubmittedId = Id;
        }

        [IgnoreDataMember]
        public int SubmittedId { get; set; }
    }
}
