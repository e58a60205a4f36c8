/*
 * Names a group and gives it a GroupLabelType label and a description for XML exchange.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;
    using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;

    public class GroupInformation
    {
        private string groupName;
        /// <summary>
        /// The field is named label and the property GroupLabelType. The element name label comes
        /// from the attribute, not from either identifier.
        /// </summary>
        private GroupLabelType label;
        private string description;

        [XmlElement("group_name")]
        public string GroupName { get => this.groupName; set => this.groupName = value; }

        [XmlElement("label")]
        public GroupLabelType GroupLabelType { get => this.label; set => this.label = value; }

        [XmlElement("description")]
        public string Description { get => this.description; set => this.description = value; }
    }
}
