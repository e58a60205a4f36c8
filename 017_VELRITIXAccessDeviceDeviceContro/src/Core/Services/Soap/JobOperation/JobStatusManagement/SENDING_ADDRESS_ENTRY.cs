namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class SENDING_ADDRESS_ENTRY {
        private EMAIL_INFORMATION_ENTRY[] email_informationField;
        
        private FTP_INFORMATION_ENTRY[] ftp_informationField;
        
        private SMB_INFORMATION_ENTRY[] smb_informationField;
        
        private IFAX_INFORMATION_ENTRY[] ifax_informationField;
        
        private FAX_INFORMATION_ENTRY[] fax_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("email_information")]
        public EMAIL_INFORMATION_ENTRY[] email_information {
            get {
                return this.email_informationField;
            }
            set {
                this.email_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ftp_information")]
        public FTP_INFORMATION_ENTRY[] ftp_information {
            get {
                return this.ftp_informationField;
            }
            set {
                this.ftp_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("smb_information")]
        public SMB_INFORMATION_ENTRY[] smb_information {
            get {
                return this.smb_informationField;
            }
            set {
                this.smb_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ifax_information")]
        public IFAX_INFORMATION_ENTRY[] ifax_information {
            get {
                return this.ifax_informationField;
            }
            set {
                this.ifax_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fax_information")]
        public FAX_INFORMATION_ENTRY[] fax_information {
            get {
                return this.fax_informationField;
            }
            set {
                this.fax_informationField = value;
            }
        }
    }
}
