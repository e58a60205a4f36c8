namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class ADDRESS_INFORMATION_ENTRY {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("fax", typeof(FAX_ADDRESS_INFORMATION_ENTRY))]
        [System.Xml.Serialization.XmlElementAttribute("ftp", typeof(FTP_ADDRESS_INFORMATION_ENTRY))]
        [System.Xml.Serialization.XmlElementAttribute("ifax", typeof(IFAX_ADDRESS_INFORMATION_ENTRY))]
        [System.Xml.Serialization.XmlElementAttribute("mail", typeof(MAIL_ADDRESS_INFORMATION_ENTRY))]
        [System.Xml.Serialization.XmlElementAttribute("smb", typeof(SMB_ADDRESS_INFORMATION_ENTRY))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
