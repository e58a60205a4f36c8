#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.devicevendor.example/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.devicevendor.example/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class get_simple_login_information_listRequest
    {
        private int enumerationField;

        /// <remarks/>
        public int enumeration
        {
            get
            {
                return this.enumerationField;
            }
            set
            {
                this.enumerationField = value;
            }
        }
    }
}
