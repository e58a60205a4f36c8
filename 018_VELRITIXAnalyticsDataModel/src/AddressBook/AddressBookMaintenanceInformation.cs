/*
 * Holds address book usage statistics as a data contract. Each value is written under its
 * DataMember Name, so renaming a property keeps the wire format.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.AddressBook
{
    [DataContract(Name = "addressBookMaintenanceInformation")]
    public class AddressBookMaintenanceInformation
    {
        [DataMember(Name = "contactsCount")]
        public long ContactsCount { get; set; }

        [DataMember(Name = "groupsCount")]
        public long GroupsCount { get; set; }

        /// <summary>
        /// Written as contactsInGroup. The type is long, so the average is held as a whole number.
        /// </summary>
        [DataMember(Name = "contactsInGroup")]
        public long AverageContactsInGroup { get; set; }

        [DataMember(Name = "addressBookUsedCount")]
        public long AddressBookUsedCount { get; set; }

        [DataMember(Name = "preferences")]
        public IEnumerable<int> Preferences { get; set; } = new List<int>();
    }
}
