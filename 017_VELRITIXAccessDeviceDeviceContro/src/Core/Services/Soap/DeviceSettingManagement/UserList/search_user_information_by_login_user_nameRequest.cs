#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class search_user_information_by_login_user_nameRequest
    {
        
        private string login_user_nameField;
        
        private string domain_nameField;
        
        private AUTHENTICATION_INFORMATION_TYPE auth_typeField;
        
        /// <remarks/>
        public string login_user_name
        {
            get
            {
                return this.login_user_nameField;
            }
            set
            {
                this.login_user_nameField = value;
            }
        }
        
        /// <remarks/>
        public string domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AUTHENTICATION_INFORMATION_TYPE auth_type
        {
            get
            {
                return this.auth_typeField;
            }
            set
            {
                this.auth_typeField = value;
            }
        }
    }
}
