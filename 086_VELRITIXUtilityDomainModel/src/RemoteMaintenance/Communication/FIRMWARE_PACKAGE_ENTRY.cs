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
    public class FIRMWARE_PACKAGE_ENTRY
    {
        private string device_idField;
        private string package_versionField;
        private int total_sizeField;
        private bool total_sizeFieldSpecified;
        private string descriptionField;
        private FIRMWARE_DOWNLOAD_INFORMATION_ENTRY[] download_informationField;
        private string[] absolute_target_nameField;
        private DATE_ENTRY create_dateField;
        private string release_typeField;
        private PACKAGE_TYPE package_typeField;
        private bool package_typeFieldSpecified;
        private string package_publisherField;
        private string package_idField;
        private AGENT_FW_DOWNLOAD_INFORMATION_ENTRY[] agent_download_informationField;
        private ON_OFF_TYPE is_encrypted_urlField;
        private bool is_encrypted_urlFieldSpecified;

        public string device_id
        {
            get { return this.device_idField; }
            set { this.device_idField = value; }
        }

        public string package_version
        {
            get { return this.package_versionField; }
            set { this.package_versionField = value; }
        }

        public int total_size
        {
            get { return this.total_sizeField; }
            set { this.total_sizeField = value; }
        }

        [XmlIgnore()]
        public bool total_sizeSpecified
        {
            get { return this.total_sizeFieldSpecified; }
            set { this.total_sizeFieldSpecified = value; }
        }

        public string description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }

        [XmlElement("download_information")]
        public FIRMWARE_DOWNLOAD_INFORMATION_ENTRY[] download_information
        {
            get { return this.download_informationField; }
            set { this.download_informationField = value; }
        }

        [XmlElement("absolute_target_name")]
        public string[] absolute_target_name
        {
            get { return this.absolute_target_nameField; }
            set { this.absolute_target_nameField = value; }
        }

        public DATE_ENTRY create_date
        {
            get { return this.create_dateField; }
            set { this.create_dateField = value; }
        }

        public string release_type
        {
            get { return this.release_typeField; }
            set { this.release_typeField = value; }
        }

        public PACKAGE_TYPE package_type
        {
            get { return this.package_typeField; }
            set { this.package_typeField = value; }
        }

        [XmlIgnore()]
        public bool package_typeSpecified
        {
            get { return this.package_typeFieldSpecified; }
            set { this.package_typeFieldSpecified = value; }
        }

        public string package_publisher
        {
            get { return this.package_publisherField; }
            set { this.package_publisherField = value; }
        }

        public string package_id
        {
            get { return this.package_idField; }
            set { this.package_idField = value; }
        }

        [XmlElement("agent_download_information")]
        public AGENT_FW_DOWNLOAD_INFORMATION_ENTRY[] agent_download_information
        {
            get { return this.agent_download_informationField; }
            set { this.agent_download_informationField = value; }
        }

        public ON_OFF_TYPE is_encrypted_url
        {
            get { return this.is_encrypted_urlField; }
            set { this.is_encrypted_urlField = value; }
        }

        [XmlIgnore()]
        public bool is_encrypted_urlSpecified
        {
            get { return this.is_encrypted_urlFieldSpecified; }
            set { this.is_encrypted_urlFieldSpecified = value; }
        }
    }
}
