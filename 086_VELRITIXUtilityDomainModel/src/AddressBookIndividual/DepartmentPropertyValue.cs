/*
 * Serializable address book property entry with a numeric id, display names, a sharing type,
 * device accounts and a device user. A new entry gets the id -1 unless a constructor supplies one,
 * and the previous id is carried separately as oldNumber. BackupId copies the current id into
 * SubmittedId, which is not serialized. Equality compares the id and both display names, and
 * cloning copies members shallowly.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Attributes;
using System.ComponentModel.DataAnnotations;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "property")]
    public class DepartmentPropertyValue : IAddressBookIndividualItem
    {
        /// <summary>
        /// Marks an entry that has no number yet. Id and IdOld both start at this value.
        /// </summary>
        public const int DefaultNewId = -1;

        private const AddressBookIndividualEntryType DefaultType = AddressBookIndividualEntryType.Property;

        public DepartmentPropertyValue()
        {
            this.Id = DefaultNewId;
        }

        /// <summary>
        /// Sets the given id. IdOld still starts at -1.
        /// </summary>
        public DepartmentPropertyValue(int id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Static and excluded from serialization, so a single value is shared by every instance
        /// and never enters the contract. GetDefaultType returns the Property constant instead.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public static AddressBookIndividualEntryType Type { get; set; }

        #region IAddressBookIndividualItem implementation
        /// <summary>
        /// Required and serialized as number. The initializer and the parameterless constructor
        /// both leave it at -1.
        /// </summary>
        [DataMember(Name = "number")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id { get; set; } = DefaultNewId;

        /// <summary>
        /// Serialized as oldNumber and defaults to -1. Nothing in this class assigns it otherwise.
        /// </summary>
        [DataMember(Name = "oldNumber")]
        public int IdOld { get; set; } = DefaultNewId;

        /// <summary>
        /// Required and limited to 64 characters. It defaults to an empty string, not null.
        /// </summary>
        [DataMember(Name = "displayName")]
        [Required]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
		public string DisplayName { get; set; } = string.Empty;

        [DataMember(Name = "displayNameKana")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
		public string DisplayNameKana { get; set; } = string.Empty;

        [IgnoreDataMember]
        public int SubmittedId { get; set; }

        /// <summary>
        /// Equal when Id matches and both display names are string-equal. For a null argument, the
        /// null-conditional turns Id into a null int?, so the comparison is false and the names are
        /// never read.
        /// </summary>
        protected bool Equals(DepartmentPropertyValue personalAddressValueValue)
        {
            return this.Id == personalAddressValueValue?.Id
                   && Equals(this.DisplayName, personalAddressValueValue.DisplayName)
                   && Equals(this.DisplayNameKana, personalAddressValueValue.DisplayNameKana);
        }

        /// <summary>
        /// The same reference is equal at once. Any other type becomes null through the as cast and
        /// so compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || this.Equals(obj as DepartmentPropertyValue);
        }

        /// <summary>
        /// Every instance hashes to 0. That stays consistent with Equals even when Id or the names
        /// change after an entry is placed in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        #endregion

		#region PersonalAddressValue implementation
		[DataMember(Name = "sharingType")]
        [LocalizationKey("Sharing Type")]
        public SharingType SharingType { get; set; }

        [DataMember(Name = "accounts")]
        [LocalizationKey("Accounts")]
        public DeviceAccounts DeviceAccounts { get; set; }

        [DataMember(Name = "users")]
        [LocalizationKey("users")]
        public DeviceUser DeviceUsers { get; set; }

		/// <summary>
		/// Shallow copy: the DeviceAccounts and DeviceUsers references are shared with the
		/// original, so changing their contents affects both copies.
		/// </summary>
		public DepartmentPropertyValue GetTypedClone()
		{
			return (DepartmentPropertyValue)this.Clone();
		}

        /// <summary>
        /// MemberwiseClone returns the runtime type, which lets GetTypedClone cast the result back
        /// safely.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public static AddressBookIndividualEntryType GetDefaultType()
        {
            return DefaultType;
        }
        #endregion

        /// <summary>
        /// Copies the current Id into SubmittedId. Because that property is ignored by
        /// serialization, the copy exists only in memory.
        /// </summary>
        public void BackupId()
        {
            this.SubmittedId = this.Id;
        }
    }

}
