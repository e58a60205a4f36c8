namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_IKE_PHASE1_ENTRY {
        
        private IPSEC_IKE_PHASE_TYPE __ike_phase1_modeField;
        
        private bool __ike_phase1_modeFieldSpecified;
        
        private IPSEC_ADVANCED_IKE_PHASE1_ENTRY __advanced_ike_phase1_modeField;
        
        public IPSEC_IKE_PHASE_TYPE ike_phase1_mode {
            get {
                return this.__ike_phase1_modeField;
            }
            set {
                this.__ike_phase1_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ike_phase1_modeSpecified {
            get {
                return this.__ike_phase1_modeFieldSpecified;
            }
            set {
                this.__ike_phase1_modeFieldSpecified = value;
            }
        }
        
        public IPSEC_ADVANCED_IKE_PHASE1_ENTRY advanced_ike_phase1_mode {
            get {
                return this.__advanced_ike_phase1_modeField;
            }
            set {
                this.__advanced_ike_phase1_modeField = value;
            }
        }
    }
}
