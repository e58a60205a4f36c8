/*
 * Data contract carrying only the selected ids, as integer lists keyed by an integer, under the
 * name selectedIds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
	[DataContract]
	public class ExportAddressBookIndividualRequest
	{
		[DataMember(Name = "selectedIds")]
		public Dictionary<int, List<int>> SelectedIds { get; set; }
	}
}
