namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_IKE_AUTHENTICATION_ENTRY {
        
        private IPSEC_IKE_AUTHENTICATION_TYPE __authentication_modeField;
        
        private bool __authentication_modeFieldSpecified;
        
        private string __shared_keyField;
        
        private ON_OFF_TYPE __expiration_verificationField;
        
        private bool __expiration_verificationFieldSpecified;
        
        private IPSEC_IKE_AUTHENTICATION_ID_TYPE __local_id_typeField;
        
        private bool __local_id_typeFieldSpecified;
        
        private string __local_idField;
        
        public IPSEC_IKE_AUTHENTICATION_TYPE authentication_mode {
            get {
                return this.__authentication_modeField;
            }
            set {
                this.__authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.__authentication_modeFieldSpecified;
            }
            set {
                this.__authentication_modeFieldSpecified = value;
            }
        }
        
        public string shared_key {
            get {
                return this.__shared_keyField;
            }
            set {
                this.__shared_keyField = value;
            }
        }
        
        public ON_OFF_TYPE expiration_verification {
            get {
                return this.__expiration_verificationField;
            }
            set {
                this.__expiration_verificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiration_verificationSpecified {
            get {
                return this.__expiration_verificationFieldSpecified;
            }
            set {
                this.__expiration_verificationFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_AUTHENTICATION_ID_TYPE local_id_type {
            get {
                return this.__local_id_typeField;
            }
            set {
                this.__local_id_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool local_id_typeSpecified {
            get {
                return this.__local_id_typeFieldSpecified;
            }
            set {
                this.__local_id_typeFieldSpecified = value;
            }
        }
        
        public string local_id {
            get {
                return this.__local_idField;
            }
            set {
                this.__local_idField = value;
            }
        }
    }
}
