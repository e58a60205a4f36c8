using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class DIGITAL_SIGNATURE_SETTING_CAPABILITY_ENTRY
    {
        
        private REVOCATION_TYPE_CAPABILITY_ENTRY revocation_confirmation_methodField;
        
        /// <remarks/>
        public REVOCATION_TYPE_CAPABILITY_ENTRY revocation_confirmation_method {
            get {
                return this.revocation_confirmation_methodField;
            }
            set {
                this.revocation_confirmation_methodField = value;
            }
        }
    }
}
