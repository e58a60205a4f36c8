/*
 * Abstract base for device-list views: shared fields, a name check that subclasses call first, and
 * a ViewType that each subclass supplies.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList;

[DataContract(Name="view")]
public abstract class ViewModel
{
    [DataMember(Name = "id")] 
    public int? Id { get; set; }
    
    [DataMember(Name = "name")] 
    public string Name { get; set; }

    [DataMember(Name = "columns")] 
    public IEnumerable<ColumnsTypes> Columns { get; set; }    
    
    [DataMember(Name = "parentFolder")] 
    public int? FolderId { get; set; }
    
    /// <summary>
    /// Without a DataMember attribute, Position is left out of data contract serialization.
    /// </summary>
    public int? Position { get; set; }

    
    public virtual bool IsValidData()
    {
        // Length counts UTF-16 chars, so 64 is the limit; a name of only spaces passes.
        return !string.IsNullOrEmpty(Name) && Name.Length <= 64;
    }

    public override string ToString()
    {
        return $"Id={Id}, Name={Name}, ViewType={ViewType}";
    }

    public abstract ViewType ViewType { get; }

}
