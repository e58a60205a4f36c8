/*
 * Folder node holding child nodes; Nodes starts as an empty list rather than null, and NodeType
 * reports the constant "Folder".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;

[DataContract(Name = "node")]
public class FolderNode : Node
{
    public FolderNode()
    {
        Nodes =  new List<Node>();
    }

    public override string NodeType => C;
    
    [DataMember(Name = "nodes")]
    public List<Node> Nodes { get; set; }
    
    private const string C = "Folder";
}
