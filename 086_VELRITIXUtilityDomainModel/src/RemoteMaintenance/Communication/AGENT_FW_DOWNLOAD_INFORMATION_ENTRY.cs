using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class AGENT_FW_DOWNLOAD_INFORMATION_ENTRY
    {
        private VERSION_INFORMATION_TYPE typeField;
        private string versionField;
        private FIRMWARE_DATA_INFORMATION_ENTRY[] data_informationField;

        public VERSION_INFORMATION_TYPE type
        {
            get { return this.typeField; }
            set { this.typeField = value; }
        }

        public string version
        {
            get { return this.versionField; }
            set { this.versionField = value; }
        }

        [XmlElement("data_information")]
        public FIRMWARE_DATA_INFORMATION_ENTRY[] data_information
        {
            get { return this.data_informationField; }
            set { this.data_informationField = value; }
        }
    }
}
