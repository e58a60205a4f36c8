/*
 * Export parameters: lists of integer ids keyed by an integer, plus the user's language,
 * serialized as selectedIds and userLanguage.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
	[DataContract]
	public class ExportAddressBookIndividualParameters
	{
		[DataMember(Name = "selectedIds")]
		public Dictionary<int, List<int>> SelectedIds { get; set; }

		[DataMember(Name = "userLanguage")]
		public string UserLanguage { get; set; }
	}
}
