/*
 * Generic data contract that sorts address book items of one type into added, edited and deleted
 * sequences, where the type must implement IAddressBookItem. Any sequence may stay null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBook
{
	[DataContract(Name = "submittingData")]
	public class SubmittingData<T>
		where T : IAddressBookItem
	{
		[DataMember(Name = "added")]
		public IEnumerable<T> AddedItems { get; set; }

		[DataMember(Name = "edited")]
		public IEnumerable<T> EditedItems { get; set; }

		[DataMember(Name = "deleted")]
		public IEnumerable<T> DeletedItems { get; set; }
	}
}
