using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class SIZE_PROFILE_ENTRY
    {

        private string idField;

        private bool idFieldSpecified;

        private PROFILE_STATE_TYPE stateField;

        private bool stateFieldSpecified;

        private SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attributeField;

        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
                this.idFieldSpecified = value != null;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public PROFILE_STATE_TYPE state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        public SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attribute
        {
            get
            {
                return this.size_attributeField;
            }
            set
            {
                this.size_attributeField = value;
            }
        }
    }
}
