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
    public partial class get_authentication_authorization_configurationRequest
    {

        /// <remarks/>
        public AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE type { get; set; }
    }
}
