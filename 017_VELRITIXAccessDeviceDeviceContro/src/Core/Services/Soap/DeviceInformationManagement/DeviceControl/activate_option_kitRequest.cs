#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsNullable=false)]
    public partial class activate_option_kitRequest
    {
        private OPTION_KIT_TYPE typeField;

        /// <remarks/>
        public OPTION_KIT_TYPE type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        private ACTIVATE_INFORMATION_ENTRY activate_informationField;

        /// <remarks/>
        public ACTIVATE_INFORMATION_ENTRY activate_information
        {
            get
            {
                return this.activate_informationField;
            }
            set
            {
                this.activate_informationField = value;
            }
        }
    }
}
