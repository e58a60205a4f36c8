/*
 * Request body that lists, under selectedIds, the ids of the entries to export.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook;

using System.Runtime.Serialization;

[DataContract]
public class ExportAddressBookRequest
{
    [DataMember(Name = "selectedIds")]
    public List<int> SelectedIds { get; set; }
}
