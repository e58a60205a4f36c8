using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class GROUP_AUTHORIZATION_SETTING_ENTRY {
        
        private ON_OFF_TYPE group_authorizationField;
        
        private bool group_authorizationFieldSpecified;
        
        public ON_OFF_TYPE group_authorization {
            get {
                return this.group_authorizationField;
            }
            set {
                this.group_authorizationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool group_authorizationSpecified {
            get {
                return this.group_authorizationFieldSpecified;
            }
            set {
                this.group_authorizationFieldSpecified = value;
            }
        }
    }
}
