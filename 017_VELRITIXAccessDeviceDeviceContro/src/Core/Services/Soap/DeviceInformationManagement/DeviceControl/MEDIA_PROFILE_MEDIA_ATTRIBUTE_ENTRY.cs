using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY
    {

        private string nameField;

        private MEDIA_PROFILE_PAPER_SIZE_TYPE paper_sizeField;

        private bool paper_sizeFieldSpecified;

        private MEDIA_PROFILE_GRAIN_DIRECTION_TYPE grain_directionField;

        private bool grain_directionFieldSpecified;

        private string product_idField;

        private MEDIA_PROFILE_FEED_DIRECTION_TYPE feed_directionField;

        private bool feed_directionFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_PAPER_SIZE_TYPE paper_size
        {
            get
            {
                return this.paper_sizeField;
            }
            set
            {
                this.paper_sizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_sizeSpecified
        {
            get
            {
                return this.paper_sizeFieldSpecified;
            }
            set
            {
                this.paper_sizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_GRAIN_DIRECTION_TYPE grain_direction
        {
            get
            {
                return this.grain_directionField;
            }
            set
            {
                this.grain_directionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool grain_directionSpecified
        {
            get
            {
                return this.grain_directionFieldSpecified;
            }
            set
            {
                this.grain_directionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string product_id
        {
            get
            {
                return this.product_idField;
            }
            set
            {
                this.product_idField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_FEED_DIRECTION_TYPE feed_direction
        {
            get
            {
                return this.feed_directionField;
            }
            set
            {
                this.feed_directionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feed_directionSpecified
        {
            get
            {
                return this.feed_directionFieldSpecified;
            }
            set
            {
                this.feed_directionFieldSpecified = value;
            }
        }
    }
}
