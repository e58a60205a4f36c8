/*
 * Carries address book changes for submission: contacts, groups and keys are each wrapped in a
 * SubmittingData, next to the client locale string. The three-argument constructor fills only
 * AddedItems of each wrapper. BackupIds walks only those added items, so it needs the wrappers and
 * their AddedItems to be set.
 */
#region Using Directives

using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.AddressBook;

[DataContract(Name = "addressBookSubmittingData")]
public class AddressBookSubmittingData
{
    [DataMember(Name = "contacts")]
    public SubmittingData<PersonalAddressValue> Contacts { get; set; }

    [DataMember(Name = "groups")]
    public SubmittingData<GroupAddressValue> Groups { get; set; }

    [DataMember(Name = "keys")]
    public SubmittingData<OneTouchKeyValue> Keys { get; set; }

    [DataMember(Name = "clientLocale")]
    public string ClientLocale { get; set; }

    /// <summary>
    /// Leaves Contacts, Groups and Keys null; they must be assigned before BackupIds, which
    /// dereferences each of them.
    /// </summary>
    public AddressBookSubmittingData()
    {
    }

    public AddressBookSubmittingData(
        IReadOnlyCollection<PersonalAddressValue> contactsToAdd,
        IReadOnlyCollection<GroupAddressValue> groupsToAdd,
        IReadOnlyCollection<OneTouchKeyValue> keysToAdd)
    {
        this.Contacts = new SubmittingData<PersonalAddressValue> { AddedItems = contactsToAdd };
        this.Groups = new SubmittingData<GroupAddressValue> { AddedItems = groupsToAdd };
        this.Keys = new SubmittingData<OneTouchKeyValue> { AddedItems = keysToAdd };
    }

    /// <summary>
    /// Visits the added contacts, then groups, then keys, calling BackupId on each item.
    /// </summary>
    public void BackupIds()
    {
        foreach (PersonalAddressValue personalAddressValue in this.Contacts.AddedItems)
        {
            personalAddressValue.BackupId();
        }

        foreach (GroupAddressValue groupAddressValue in this.Groups.AddedItems)
        {
            groupAddressValue.BackupId();
        }

        foreach (OneTouchKeyValue oneTouchKeyValue in this.Keys.AddedItems)
        {
            oneTouchKeyValue.BackupId();
        }
    }
}
