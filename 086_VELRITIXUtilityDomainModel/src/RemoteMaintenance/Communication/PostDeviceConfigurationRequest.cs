using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PostDeviceConfigurationRequest : GenericRequestType
    {

        private DEVICE_CONFIG_UPDATE_ENTRY[] device_config_updateField;

        [System.Xml.Serialization.XmlElementAttribute("device_config_update")]
        public DEVICE_CONFIG_UPDATE_ENTRY[] device_config_update
        {
            get
            {
                return this.device_config_updateField;
            }
            set
            {
                this.device_config_updateField = value;
            }
        }
    }
}
