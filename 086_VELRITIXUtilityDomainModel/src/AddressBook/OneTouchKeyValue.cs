/*
 * Holds one one-touch key entry of the address book: its number, previous number, display name,
 * and the id and type of the address it points to. The serialized keys are set by DataMember
 * names, and Type and SubmittedId are kept out of serialization. GetTypedClone makes a copy with
 * no shared state, and BackupId saves the current number into SubmittedId.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.AddressBook.Enums;

using OBROVIK.Utility.DomainModel.Attributes;

[DataContract(Name = "oneTouchKey")]
public class OneTouchKeyValue : IAddressBookItem
{
    /// <summary>
    /// Unlike the group's constant, this is a static field that can be reassigned. The
    /// oneTouchKeyId initializer reads it when each object is built, so a new value applies only to
    /// objects created after the change.
    /// </summary>
    public static int DefaultNewId = -1;

    #region Private Static Field Declarations

    private static AddressBookEntryType defaultType = AddressBookEntryType.OneTouchKey;

    #endregion

    #region Private Field Declarations

    /// <summary>
    /// Each instance gets its own copy of the static default, so setting Type changes only that
    /// key, not the others.
    /// </summary>
    private AddressBookEntryType type = defaultType;
    private int submittedId;
    private string oneTouchKeyDisplayName;
    private int oneTouchKeyId = DefaultNewId;
    /// <summary>
    /// This field has no initializer, so IdOld starts at 0 rather than at DefaultNewId.
    /// </summary>
    private int oneTouchKeyIdOld;
    private OneTouchAddressType oneTouchKeyAddressType;
    private int oneTouchKeyAddressId;

    #endregion

    [IgnoreDataMember]
    [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
    public AddressBookEntryType Type
    {
        get => this.type;
        set => this.type = value;
    }

    [DataMember(Name = "number")]
    [Required]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
    public int Id
    {
        get => this.oneTouchKeyId;
        set => this.oneTouchKeyId = value;
    }

    [DataMember(Name = "displayName")]
    [StringLength(64)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
    public string DisplayName
    {
        get => this.oneTouchKeyDisplayName;
        set => this.oneTouchKeyDisplayName = value;
    }

    [DataMember(Name = "addressId")]
    [Required]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSID_LABEL")]
    public int AddressId
    {
        get => this.oneTouchKeyAddressId;
        set => this.oneTouchKeyAddressId = value;
    }

    /// <summary>
    /// Validation accepts only underlying values 1 through 6, so an unset address type, whose value
    /// is 0, fails the Range check.
    /// </summary>
    [DataMember(Name = "addressType")]
    [Required]
    [Range(1, 6)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSTYPE_LABEL")]
    public OneTouchAddressType AddressType
    {
        get => this.oneTouchKeyAddressType;
        set => this.oneTouchKeyAddressType = value;
    }

    [DataMember(Name = "oldNumber")]
    public int IdOld
    {
        get => this.oneTouchKeyIdOld;
        set => this.oneTouchKeyIdOld = value;
    }

    [IgnoreDataMember]
    public int SubmittedId
    {
        get => this.submittedId;
        set => this.submittedId = value;
    }

    /// <summary>
    /// Every field holds a value type or an immutable string, so the shallow MemberwiseClone
    /// already gives a copy that shares no mutable state.
    /// </summary>
    public OneTouchKeyValue GetTypedClone()
    {
        return (OneTouchKeyValue)this.MemberwiseClone();
    }

    /// <summary>
    /// Returns the static default, which does not change when an instance's Type is set.
    /// </summary>
    public static AddressBookEntryType GetDefaultType()
    {
        return defaultType;
    }

    /// <summary>
    /// Copies Id into SubmittedId, which stays unserialized; for example, Id 3 backed up and then
    /// changed to 9 leaves SubmittedId at 3.
    /// </summary>
    public void BackupId()
    {
        this.SubmittedId = this.Id;
    }
}
