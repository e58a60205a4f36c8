using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_GROUP_ENTRY
    {

        private string idField;

        private bool idFieldSpecified;

        private MEDIA_PROFILE_GROUP_ATTRIBUTE_ENTRY attributeField;

        private string xjmf_attributeField;

        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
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

        public MEDIA_PROFILE_GROUP_ATTRIBUTE_ENTRY attribute
        {
            get
            {
                return this.attributeField;
            }
            set
            {
                this.attributeField = value;
            }
        }

        public string xjmf_attribute
        {
            get
            {
                return this.xjmf_attributeField;
            }
            set
            {
                this.xjmf_attributeField = value;
            }
        }
    }
}
