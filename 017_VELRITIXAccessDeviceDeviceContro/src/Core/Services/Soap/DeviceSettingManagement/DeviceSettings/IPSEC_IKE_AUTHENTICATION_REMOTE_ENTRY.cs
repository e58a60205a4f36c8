namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_IKE_AUTHENTICATION_REMOTE_ENTRY {
        
        private IPSEC_IKE_AUTHENTICATION_TYPE __authentication_modeField;
        
        private bool __authentication_modeFieldSpecified;
        
        private string __shared_keyField;
        
        private IPSEC_IKE_AUTHENTICATION_ID_TYPE __remote_id_typeField;
        
        private bool __remote_id_typeFieldSpecified;
        
        private string __remote_idField;
        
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
        
        public IPSEC_IKE_AUTHENTICATION_ID_TYPE remote_id_type {
            get {
                return this.__remote_id_typeField;
            }
            set {
                this.__remote_id_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_id_typeSpecified {
            get {
                return this.__remote_id_typeFieldSpecified;
            }
            set {
                this.__remote_id_typeFieldSpecified = value;
            }
        }
        
        public string remote_id {
            get {
                return this.__remote_idField;
            }
            set {
                this.__remote_idField = value;
            }
        }
    }
}
