/*
 * Export request serialized as selectedIds, a list of integer ids, and userLanguage; the contract
 * takes the class name.
 */
#region Using Directives

using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.AddressBook;

[DataContract]
public class ExportAddressBookParameters
{
    [DataMember(Name = "selectedIds")]
    public List<int> SelectedIds { get; set; }

    [DataMember(Name = "userLanguage")]
    public string UserLanguage { get; set; }
}
