/*
 * Holds one group entry of the address book: its number, previous number, two display names and
 * five lists of contact ids. Each of these is serialized under its own data-contract name. A group
 * starts with number -1 and empty lists unless the id constructor sets the number. Equals compares
 * the id, the names and each list in order. GetTypedClone copies every list array so that a clone
 * and its source never share one. BackupId keeps the current number in SubmittedId, which stays
 * out of serialization.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook;

using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.AddressBook.Enums;

using OBROVIK.Utility.DomainModel.Attributes;

/// <summary>
/// The contract name "group" names the type in the serialized form, and each DataMember name below
/// sets its property's key.
/// </summary>
[DataContract(Name = "group")]
public class GroupAddressValue : IEquatable<GroupAddressValue>, IAddressBookItem
{
    /// <summary>
    /// Marks a group that has no number assigned yet; Id and IdOld both start at this value.
    /// </summary>
    public const int DefaultNewId = -1;

    #region Private Static Field Declarations

    /// <summary>
    /// This field is static, so it is shared by every group instance, and a change through the Type
    /// setter is seen by all of them.
    /// </summary>
    private static AddressBookEntryType type = AddressBookEntryType.Group;

    #endregion

    #region Private Field Declarations

    /// <summary>
    /// Starts at 0 and changes only through the SubmittedId setter or BackupId.
    /// </summary>
    private int submittedId;
    private int groupId = DefaultNewId;
    private int groupIdOld = DefaultNewId;
    private string groupDisplayName = string.Empty;
    private string groupDisplayNameKana = string.Empty;
    /// <summary>
    /// Lists start empty rather than null so that Equals and GetTypedClone can read the lists and call
    /// Clone without a null check on this side.
    /// </summary>
    private int[] groupIdFtp = [];
    private int[] groupIdSmb = [];
    private int[] groupIdFax = [];
    private int[] groupIdMail = [];
    private int[] groupIdIFax = [];

    #endregion

    /// <summary>
    /// The parameterless constructor sets Id to -1, matching the field initializer, so a new group
    /// without a number always reads as -1.
    /// </summary>
    public GroupAddressValue()
    {
        this.Id = DefaultNewId;
    }

    /// <summary>
    /// Any id is accepted here, including -1 or a negative number, with no check.
    /// </summary>
    public GroupAddressValue(int id)
    {
        this.Id = id;
    }

    /// <summary>
    /// The static Type property is left out of serialization, so a value that is set here never
    /// reaches a serialized group.
    /// </summary>
    [IgnoreDataMember]
    [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
    public static AddressBookEntryType Type
    {
        get => type;
        set => type = value;
    }

    /// <summary>
    /// Data annotations do not validate this number. The serialized key is "number", while the
    /// property is called Id.
    /// </summary>
    [DataMember(Name = "number")]
    [Required]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
    public int Id
    {
        get => this.groupId;
        set => this.groupId = value;
    }

    [DataMember(Name = "oldNumber")]
    public int IdOld
    {
        get => this.groupIdOld;
        set => this.groupIdOld = value;
    }

    /// <summary>
    /// Validation rejects a display name that is null or empty, or longer than 64 characters.
    /// </summary>
    [DataMember(Name = "displayName")]
    [Required]
    [StringLength(64)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
    public string DisplayName
    {
        get => this.groupDisplayName;
        set => this.groupDisplayName = value;
    }

    /// <summary>
    /// The kana name is optional: null or empty passes validation, and only a length above 64
    /// fails.
    /// </summary>
    [DataMember(Name = "displayNameKana")]
    [StringLength(64)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
    public string DisplayNameKana
    {
        get => this.groupDisplayNameKana;
        set => this.groupDisplayNameKana = value;
    }

    /// <summary>
    /// The serialized key is ftpContacts. The array is returned by reference, so changing an
    /// element through this getter changes the group itself.
    /// </summary>
    [DataMember(Name = "ftpContacts")]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDFTP_LABEL")]
    public int[] IdFTP
    {
        get => this.groupIdFtp;
        set => this.groupIdFtp = value;
    }

    [DataMember(Name = "smbContacts")]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDSMB_LABEL")]
    public int[] IdSMB
    {
        get => this.groupIdSmb;
        set => this.groupIdSmb = value;
    }

    [DataMember(Name = "faxContacts")]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDFAX_LABEL")]
    public int[] IdFAX
    {
        get => this.groupIdFax;
        set => this.groupIdFax = value;
    }

    [DataMember(Name = "mailContacts")]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDMAIL_LABEL")]
    public int[] IdMail
    {
        get => this.groupIdMail;
        set => this.groupIdMail = value;
    }

    [DataMember(Name = "iFaxContacts")]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDIFAX_LABEL")]
    public int[] IdIFax
    {
        get => this.groupIdIFax;
        set => this.groupIdIFax = value;
    }

    /// <summary>
    /// Ignored by serialization, so a serialized and restored group has SubmittedId 0 until
    /// BackupId runs again.
    /// </summary>
    [IgnoreDataMember]
    public int SubmittedId
    {
        get => this.submittedId;
        set => this.submittedId = value;
    }

    /// <summary>
    /// When the argument is null, the int to int? comparison yields false, so the method returns
    /// false before any other member of the argument is read. The names are compared with the
    /// static object.Equals, which treats two nulls as equal and compares strings by value.
    /// </summary>
    public bool Equals(GroupAddressValue groupAddressValue)
    {
        // Compares ids, names and the contents of each contact list in order; a null list on the
        // other side counts as a match.
        return this.Id == groupAddressValue?.Id &&
               Equals(this.DisplayName, groupAddressValue.DisplayName) &&
               Equals(this.DisplayNameKana, groupAddressValue.DisplayNameKana) &&
               (groupAddressValue.IdFTP == null || this.IdFTP.SequenceEqual(groupAddressValue.IdFTP)) &&
               (groupAddressValue.IdSMB == null || this.IdSMB.SequenceEqual(groupAddressValue.IdSMB)) &&
               (groupAddressValue.IdFAX == null || this.IdFAX.SequenceEqual(groupAddressValue.IdFAX)) &&
               (groupAddressValue.IdMail == null || this.IdMail.SequenceEqual(groupAddressValue.IdMail)) &&
               (groupAddressValue.IdIFax == null || this.IdIFax.SequenceEqual(groupAddressValue.IdIFax));
    }

    /// <summary>
    /// An object that is not a GroupAddressValue becomes null through the as cast, so the typed
    /// Equals returns false for it.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        return this.Equals(obj as GroupAddressValue);
    }

    public override int GetHashCode()
    {
        // A constant hash keeps equal values in the same bucket, because Equals treats a null list
        // as a match; every group lands in one bucket.
        return 0;
    }

    public GroupAddressValue GetTypedClone()
    {
        // The arrays are reference types and must be copied separately from the shallow clone.
        GroupAddressValue clone = (GroupAddressValue)this.MemberwiseClone();
        // After these copies, changing an element in a clone's list, for example setting IdFAX[0],
        // leaves the source group's list unchanged.
        clone.IdFAX = (int[])clone.IdFAX.Clone();
        clone.IdFTP = (int[])clone.IdFTP.Clone();
        clone.IdIFax = (int[])clone.IdIFax.Clone();
        clone.IdMail = (int[])clone.IdMail.Clone();
        clone.IdSMB = (int[])clone.IdSMB.Clone();
        return clone;
    }

    /// <summary>
    /// Returns the same deep-list copy as GetTypedClone, typed as object.
    /// </summary>
    public object Clone()
    {
        return this.GetTypedClone();
    }

    /// <summary>
    /// Returns the Group literal directly, so the result stays Group even if the static Type
    /// property is reassigned.
    /// </summary>
    public static AddressBookEntryType GetDefaultType()
    {
        return AddressBookEntryType.Group;
    }

    /// <summary>
    /// For example, with Id 5, BackupId sets SubmittedId to 5, and renumbering the group to 7
    /// afterwards leaves SubmittedId at 5.
    /// </summary>
    public void BackupId()
    {
        this.SubmittedId = this.Id;
    }
}
