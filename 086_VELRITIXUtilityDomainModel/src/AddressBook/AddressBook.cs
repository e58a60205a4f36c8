/*
 * Holds an address book's contacts, groups and one-touch keys as three serializable sequences
 * named contacts, groups and keys, with an emptiness test and a pass that calls BackupId on every
 * entry.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.AddressBook;

[DataContract(Name = "addressBook")]
public class AddressBook
{
    [DataMember(Name = "contacts")]
    public IEnumerable<PersonalAddressValue> Contacts { get; set; }

    [DataMember(Name = "groups")]
    public IEnumerable<GroupAddressValue> Groups { get; set; }

    [DataMember(Name = "keys")]
    public IEnumerable<OneTouchKeyValue> Keys { get; set; }

    /// <summary>
    /// Returns true only when all three sequences have no items; each must be non-null, because Any
    /// throws on a null source.
    /// </summary>
    public bool IsEmpty()
    {
        return (Contacts.Any() == false)
               && (Groups.Any() == false)
               && (Keys.Any() == false);
    }

    public void BackupIds()
    {
        foreach (PersonalAddressValue personalAddressValue in this.Contacts)
        {
            personalAddressValue.BackupId();
        }

        foreach (GroupAddressValue groupAddressValue in this.Groups)
        {
            groupAddressValue.BackupId();
        }

        foreach (OneTouchKeyValue oneTouchKeyValue in this.Keys)
        {
            oneTouchKeyValue.BackupId();
        }
    }
}
