namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public class renewal_certificateRequest {
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
}
