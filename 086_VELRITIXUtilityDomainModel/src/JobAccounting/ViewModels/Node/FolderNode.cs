/*
 * Folder entry in the view tree. It serializes its node type as "Folder" and holds child nodes,
 * folders or views, in Nodes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node
{
    [DataContract(Name = "node")]
    public class FolderNode : Node
    {
        private const string NODE_TYPE = "Folder";

        /// <summary>
        /// Nodes starts empty so children can be added without a null check.
        /// </summary>
        public FolderNode()
        {
            Nodes = new List<Node>();
        }

        public override string NodeType => NODE_TYPE;
        
        [DataMember(Name = "nodes")]
        public List<Node> Nodes { get; set; }
    }
}
