/*
 * Leaf entry in the view tree for a single view. Its nodeType serializes as "View".
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node
{
    [DataContract(Name = "node")]
    public class ViewNode : Node
    {
        private const string NODE_TYPE = "View";

        public override string NodeType => NODE_TYPE;
    }
}
