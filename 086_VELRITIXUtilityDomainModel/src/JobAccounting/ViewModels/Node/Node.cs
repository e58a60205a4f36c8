/*
 * Abstract base for the view tree's nodes. It carries a name, an id, an optional parent folder id,
 * a position and an AccountViewType.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node
{
    [DataContract(Name = "node")]
    public abstract class Node
    {
        /// <summary>
        /// Each subclass supplies a fixed string, so serialized output tells folders from views.
        /// </summary>
        [DataMember(Name = "nodeType")]
        public abstract string NodeType { get; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "parentFolder")]
        public int? ParentFolder { get; set; }

        /// <summary>
        /// Position has no DataMember, so it is left out of serialized output.
        /// </summary>
        public int Position { get; set; }

        [DataMember (Name = "type")]
        public AccountViewType Type { get; set; }
    }
}
