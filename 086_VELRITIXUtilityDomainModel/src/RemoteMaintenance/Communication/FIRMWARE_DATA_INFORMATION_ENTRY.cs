using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class FIRMWARE_DATA_INFORMATION_ENTRY
    {
        private string nameField;
        private string filenameField;
        private string download_urlField;
        private string checksumField;
        private int sizeField;
        private bool sizeFieldSpecified;
        private string versionField;

        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        public string filename
        {
            get { return this.filenameField; }
            set { this.filenameField = value; }
        }

        public string download_url
        {
            get { return this.download_urlField; }
            set { this.download_urlField = value; }
        }

        public string checksum
        {
            get { return this.checksumField; }
            set { this.checksumField = value; }
        }

        public int size
        {
            get { return this.sizeField; }
            set { this.sizeField = value; }
        }

        [XmlIgnore()]
        public bool sizeSpecified
        {
            get { return this.sizeFieldSpecified; }
            set { this.sizeFieldSpecified = value; }
        }

        public string version
        {
            get { return this.versionField; }
            set { this.versionField = value; }
        }
    }
}
