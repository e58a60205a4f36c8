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
    public partial class update_user_informationRequest
    {
        
        private USER_INFORMATION_ENTRY[] user_informationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("user_information")]
        public USER_INFORMATION_ENTRY[] user_information
        {
            get
            {
                return this.user_informationField;
            }
            set
            {
                this.user_informationField = value;
            }
        }
    }
}
