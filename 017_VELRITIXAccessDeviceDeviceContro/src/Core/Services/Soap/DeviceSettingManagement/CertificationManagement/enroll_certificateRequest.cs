namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public class enroll_certificateRequest {
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        private ENROLL_CERTIFICATE_ENTRY informationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ENROLL_CERTIFICATE_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
}
