/*
 * Describes a named command and its list of string parameters.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class CommandInfo
    {
        private string name;
        /// <summary>
        /// Has no wrapper element, so parameters [a, b] become two sibling parameter elements. A
        /// null list writes none.
        /// </summary>
        private List<string> parameter;

        [XmlElement("name")]
        public string Name { get => this.name; set => this.name = value; }

        [XmlElement("parameter")]
        public List<string> Parameter { get => this.parameter; set => this.parameter = value; }
    }
}
