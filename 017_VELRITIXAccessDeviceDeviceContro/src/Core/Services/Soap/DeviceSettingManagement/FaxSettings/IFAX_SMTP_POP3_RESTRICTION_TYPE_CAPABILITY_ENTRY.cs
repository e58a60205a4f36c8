namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY {
        
        private IFAX_SMTP_POP3_RESTRICTION_TYPE[] ifax_smtp_pop3_restrictionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("ifax_smtp_pop3_restriction")]
        public IFAX_SMTP_POP3_RESTRICTION_TYPE[] ifax_smtp_pop3_restriction {
            get {
                return this.ifax_smtp_pop3_restrictionField;
            }
            set {
                this.ifax_smtp_pop3_restrictionField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }
}
