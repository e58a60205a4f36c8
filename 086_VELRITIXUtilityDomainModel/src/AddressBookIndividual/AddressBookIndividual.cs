/*
 * Data contract for one individual address book, held as four sequences: properties, contacts,
 * groups and keys. It can report whether all four are empty, and it can call BackupId on every
 * entry across all four.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{

	[DataContract(Name = "addressBookIndividual")]
	public class AddressBookIndividual
    {
		[DataMember(Name = "properties")]
		public IEnumerable<IndvAddressValue> Properties { get; set; }

		[DataMember(Name = "contacts")]
		public IEnumerable<IndvPersonalAddressValue> Contacts { get; set; }

		[DataMember(Name = "groups")]
		public IEnumerable<IndvGroupAddressValue> Groups { get; set; }

		[DataMember(Name = "keys")]
		public IEnumerable<IndvOneTouchKeyValue> Keys { get; set; }

        /// <summary>
        /// True only when none of the four sequences has an item. A null sequence throws instead of
        /// counting as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return !this.Properties.Any() && !this.Contacts.Any() && !this.Groups.Any() && !this.Keys.Any();
        }

		/// <summary>
		/// Calls BackupId on each entry of properties, contacts, groups and keys, in that order. A
		/// null sequence throws when its loop starts, and the sequences before it have already been
		/// processed.
		/// </summary>
		public void BackupIds()
        {
            foreach (var property in this.Properties)
			{
                property.BackupId();
			}

            foreach (var contact in this.Contacts)
            {
                contact.BackupId();
            }

            foreach (var group in this.Groups)
            {
                group.BackupId();
            }

            foreach (var keys in this.Keys)
            {
                keys.BackupId();
            }
        }
    }

}
