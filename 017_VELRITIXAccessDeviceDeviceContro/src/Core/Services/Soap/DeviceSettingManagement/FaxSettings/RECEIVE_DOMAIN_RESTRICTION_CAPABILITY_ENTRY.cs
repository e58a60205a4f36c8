namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class RECEIVE_DOMAIN_RESTRICTION_CAPABILITY_ENTRY {
        
        private IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY restrictionField;
        
        private OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domainField;
        
        public IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY restriction {
            get {
                return this.restrictionField;
            }
            set {
                this.restrictionField = value;
            }
        }
        
        public OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
    }
}
