using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY
    {

        private string size_nameField;

        private double dimension_xField;

        private bool dimension_xFieldSpecified;

        private double dimension_yField;

        private bool dimension_yFieldSpecified;

        private MEDIA_PROFILE_DIMENSION_UNIT_TYPE dimension_unitField;

        private bool dimension_unitFieldSpecified;

        public string size_name
        {
            get
            {
                return this.size_nameField;
            }
            set
            {
                this.size_nameField = value;
            }
        }

        public double dimension_x
        {
            get
            {
                return this.dimension_xField;
            }
            set
            {
                this.dimension_xField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimension_xSpecified
        {
            get
            {
                return this.dimension_xFieldSpecified;
            }
            set
            {
                this.dimension_xFieldSpecified = value;
            }
        }

        public double dimension_y
        {
            get
            {
                return this.dimension_yField;
            }
            set
            {
                this.dimension_yField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimension_ySpecified
        {
            get
            {
                return this.dimension_yFieldSpecified;
            }
            set
            {
                this.dimension_yFieldSpecified = value;
            }
        }

        public MEDIA_PROFILE_DIMENSION_UNIT_TYPE dimension_unit
        {
            get
            {
                return this.dimension_unitField;
            }
            set
            {
                this.dimension_unitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimension_unitSpecified
        {
            get
            {
                return this.dimension_unitFieldSpecified;
            }
            set
            {
                this.dimension_unitFieldSpecified = value;
            }
        }
    }


}
