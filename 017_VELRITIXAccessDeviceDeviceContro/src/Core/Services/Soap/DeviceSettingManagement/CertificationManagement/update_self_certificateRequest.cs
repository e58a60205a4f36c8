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
    public partial class update_self_certificateRequest
    {
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        /// <remarks/>
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area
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

        /// <remarks/>
        public int expiration { get; set; }
    }
}
