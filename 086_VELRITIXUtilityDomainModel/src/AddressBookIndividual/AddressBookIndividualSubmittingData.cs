/*
 * Data contract for changes to an individual address book. Each entry kind has its own group of
 * added, edited and deleted items, and the client locale travels with them. The parameterless
 * constructor leaves everything null for the serializer to fill, while the other constructor
 * builds an add-only submission. BackupIds reads only the added items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{

	[DataContract(Name = "addressBookIndividualSubmittingData")]
	public class AddressBookIndividualSubmittingData
	{
		[DataMember(Name = "properties")]
		public SubmittingData<IndvAddressValue> Properties { get; set; }

		[DataMember(Name = "contacts")]
		public SubmittingData<IndvPersonalAddressValue> Contacts { get; set; }

		[DataMember(Name = "groups")]
		public SubmittingData<IndvGroupAddressValue> Groups { get; set; }

		[DataMember(Name = "keys")]
		public SubmittingData<IndvOneTouchKeyValue> Keys { get; set; }

		[DataMember(Name = "clientLocale")]
		public string ClientLocale { get; set; }

        /// <summary>
        /// Leaves all four groups and ClientLocale null. BackupIds on such an instance throws
        /// unless the groups and their AddedItems are set first.
        /// </summary>
        public AddressBookIndividualSubmittingData()
		{
        }

		/// <summary>
		/// Builds an add-only submission: each collection becomes the AddedItems of a new group,
		/// and EditedItems, DeletedItems and ClientLocale stay null. The collections are stored by
		/// reference, not copied.
		/// </summary>
		public AddressBookIndividualSubmittingData(
			IReadOnlyCollection<IndvAddressValue> propertiesToAdd,
			IReadOnlyCollection<IndvPersonalAddressValue> contactsToAdd,
			IReadOnlyCollection<IndvGroupAddressValue> groupsToAdd,
			IReadOnlyCollection<IndvOneTouchKeyValue> keysToAdd)
        {
            this.Properties = new SubmittingData<IndvAddressValue> { AddedItems = propertiesToAdd };
            this.Contacts = new SubmittingData<IndvPersonalAddressValue> { AddedItems = contactsToAdd };
            this.Groups = new SubmittingData<IndvGroupAddressValue> { AddedItems = groupsToAdd };
            this.Keys = new SubmittingData<IndvOneTouchKeyValue> { AddedItems = keysToAdd };
        }

		/// <summary>
		/// Calls BackupId on every added item of properties, contacts, groups and keys, in that
		/// order. Edited and deleted items are never touched, and a null group or AddedItems
		/// throws.
		/// </summary>
		public void BackupIds()
		{
            foreach (var property in this.Properties.AddedItems)
			{
                property.BackupId();
			}

            foreach (var contact in this.Contacts.AddedItems)
            {
                contact.BackupId();
            }

            foreach (var groups in this.Groups.AddedItems)
            {
                groups.BackupId();
            }

            foreach (var key in this.Keys.AddedItems)
            {
                key.BackupId();
            }
        }
    }

}
