using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DEVICE_ENTRY
    {

        private string device_idField;

        private DEVICE_PROPERTIES_ENTRY device_propertiesField;

        private DEVICE_CONFIGURATION_ENTRY device_configurationField;

        public string device_id
        {
            get
            {
                return this.device_idField;
            }
            set
            {
                this.device_idField = value;
            }
        }

        public DEVICE_PROPERTIES_ENTRY device_properties
        {
            get
            {
                return this.device_propertiesField;
            }
            set
            {
                this.device_propertiesField = value;
            }
        }

        public DEVICE_CONFIGURATION_ENTRY device_configuration
        {
            get
            {
                return this.device_configurationField;
            }
            set
            {
                this.device_configurationField = value;
            }
        }
    }
}
