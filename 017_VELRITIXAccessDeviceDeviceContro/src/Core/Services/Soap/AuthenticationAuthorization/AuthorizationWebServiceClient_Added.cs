namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")] 
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public class get_user_informationRequest {
        private USERTOKEN_ENTRY _usertoken;
        public USERTOKEN_ENTRY usertoken{
            get{
                return this._usertoken;
            }
            set{
                this._usertoken = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")] 
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class get_user_informationResponse
    {
        private USER_INFORMATION_ENTRY _user_information;
        public USER_INFORMATION_ENTRY user_information
        {
            get
            {
                return this._user_information;
            }
            set
            {
                this._user_information = value;
            }
        }
        private RESULT_CODE_TYPE _result;
        public RESULT_CODE_TYPE result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class get_authentication_statusResponse {
        
        private AUTHENTICATION_STATUS_TYPE _authentication_method;
        
        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE authentication_method {
            get {
                return this._authentication_method;
            }
            set {
                this._authentication_method = value;
            }
        }
        
        private RESULT_CODE_TYPE _result;
        
        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE result {
            get {
                return this._result;
            }
            set {
                this._result = value;
            }
        }
        
        private PASSWORD_POLICY_ENTRY _password_policy;
        
        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PASSWORD_POLICY_ENTRY password_policy {
            get {
                return this._password_policy;
            }
            set {
                this._password_policy = value;
            }
        }
        
        private uint _security_level;
        
        private bool _security_levelSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public uint security_level {
            get {
                return this._security_level;
            }
            set {
                this._security_level = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool security_levelSpecified {
            get {
                return this._security_levelSpecified;
            }
            set {
                this._security_levelSpecified = value;
            }
        }
	}
}
