/*
 * Abstract tree node shared by folders and views; subclasses fix NodeType, while Position, which
 * has no DataMember attribute, stays out of data contract serialization.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;

[DataContract(Name = "node")]
public abstract class Node
{
    [DataMember(Name="nodeType")]
    public abstract string NodeType { get; }

    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "id")]
    public int Id { get; set; }

    [DataMember(Name = "parentFolder")]
    public int? ParentFolder { get; set; }
    
    public int Position { get; set; }

    [DataMember(Name="type")]
    public ViewType Type { get; set; }
}
