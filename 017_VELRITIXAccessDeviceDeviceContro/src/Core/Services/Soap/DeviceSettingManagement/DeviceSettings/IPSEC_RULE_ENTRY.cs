namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_RULE_ENTRY {
        
        private IPSEC_POLICY_ENTRY __policyField;
        
        private IPSEC_IKE_PHASE1_ENTRY __ike_phase1Field;
        
        private IPSEC_IKE_PHASE2_ENTRY __ike_phase2Field;
        
        private IPSEC_IKE_AUTHENTICATION_ENTRY __ike_authenticationField;
        
        private IPSEC_IKE_MANUAL_KEY_SETTING_ENTRY __ike_manual_key_settingsField;
        
        private IPSEC_IKE_AUTHENTICATION_REMOTE_ENTRY __ike_authentication_remoteField;
        
        public IPSEC_POLICY_ENTRY policy {
            get {
                return this.__policyField;
            }
            set {
                this.__policyField = value;
            }
        }
        
        public IPSEC_IKE_PHASE1_ENTRY ike_phase1 {
            get {
                return this.__ike_phase1Field;
            }
            set {
                this.__ike_phase1Field = value;
            }
        }
        
        public IPSEC_IKE_PHASE2_ENTRY ike_phase2 {
            get {
                return this.__ike_phase2Field;
            }
            set {
                this.__ike_phase2Field = value;
            }
        }
        
        public IPSEC_IKE_AUTHENTICATION_ENTRY ike_authentication {
            get {
                return this.__ike_authenticationField;
            }
            set {
                this.__ike_authenticationField = value;
            }
        }
        
        public IPSEC_IKE_MANUAL_KEY_SETTING_ENTRY ike_manual_key_settings {
            get {
                return this.__ike_manual_key_settingsField;
            }
            set {
                this.__ike_manual_key_settingsField = value;
            }
        }
        
        public IPSEC_IKE_AUTHENTICATION_REMOTE_ENTRY ike_authentication_remote {
            get {
                return this.__ike_authentication_remoteField;
            }
            set {
                this.__ike_authentication_remoteField = value;
            }
        }
    }
}
