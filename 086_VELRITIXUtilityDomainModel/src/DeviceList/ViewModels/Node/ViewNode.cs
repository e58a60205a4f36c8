/*
 * View node with no child list; it adds only the NodeType "View".
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;

[DataContract(Name = "node")]
public class ViewNode : Node
{
    private const string C = "View";
    
    public override string NodeType => C;
   
}
