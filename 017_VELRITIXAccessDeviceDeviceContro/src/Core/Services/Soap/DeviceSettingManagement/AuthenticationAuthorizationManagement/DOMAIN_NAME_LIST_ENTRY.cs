using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class DOMAIN_NAME_LIST_ENTRY {
        
        private string domain_nameField;
        
        private string primary_authentication_serverField;
        
        private string secondary_authentication_serverField;
        
        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
        
        public string primary_authentication_server {
            get {
                return this.primary_authentication_serverField;
            }
            set {
                this.primary_authentication_serverField = value;
            }
        }
        
        public string secondary_authentication_server {
            get {
                return this.secondary_authentication_serverField;
            }
            set {
                this.secondary_authentication_serverField = value;
            }
        }
    }
}
