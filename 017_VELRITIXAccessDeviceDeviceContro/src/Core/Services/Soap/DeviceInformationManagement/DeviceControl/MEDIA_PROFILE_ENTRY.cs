using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_ENTRY
    {

        private string idField;

        private bool idFieldSpecified;

        private PROFILE_STATE_TYPE stateField;

        private bool stateFieldSpecified;

        private MEDIA_PROFILE_GROUP_ENTRY group_informationField;

        private MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attributeField;

        private MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY media_attributeField;

        private string xjmf_attributeField;

        private MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY engine_attributeField;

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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }

        public MEDIA_PROFILE_GROUP_ENTRY group_information
        {
            get
            {
                return this.group_informationField;
            }
            set
            {
                this.group_informationField = value;
            }
        }

        public MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attribute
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

        public MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY media_attribute
        {
            get
            {
                return this.media_attributeField;
            }
            set
            {
                this.media_attributeField = value;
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

        public MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY engine_attribute
        {
            get
            {
                return this.engine_attributeField;
            }
            set
            {
                this.engine_attributeField = value;
            }
        }
    }
}
