#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class import_root_certificateRequest
    {
        private BINARY_DATA_TYPE dataField;

        private ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        /// <remarks/>
        public BINARY_DATA_TYPE data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        /// <remarks/>
        public ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area
        {
            get
            {
                return this.installation_areaField;
            }
            set
            {
                this.installation_areaField = value;
            }
        }
    }
}
