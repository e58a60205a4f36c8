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
    public partial class send_export_fileRequest
    {
        private IMPORT_EXPORT_DATA_CATEGORY_TYPE categoryField;

        /// <remarks/>
        public IMPORT_EXPORT_DATA_CATEGORY_TYPE category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("binary_data")]
        public EXPORT_FILE_INFORMATION_ENTRY[] binary_data { get; set; }
    }
}
