/*
 * Data contract pairing a task name with the address book data to submit, serialized as taskName
 * and addressBookSubmittingData.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBook
{
	[DataContract(Name = "submitTaskInfo")]
	public class SubmitTaskInfo
	{
		[DataMember(Name = "taskName")]
		public string TaskName { get; set; }

		[DataMember(Name = "addressBookSubmittingData")]
		public AddressBookSubmittingData SubmittingData { get; set; }
	}
}
