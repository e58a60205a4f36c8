#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public partial class CLOUD_USER_INFORMATION_ENTRY
    {
        
        private string cloud_user_nameField;
        
        private AUTHENTICATION_STATUS_TYPE cloud_user_authentication_statusField;
        
        private bool cloud_user_authentication_statusFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string cloud_user_name
        {
            get
            {
                return this.cloud_user_nameField;
            }
            set
            {
                this.cloud_user_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AUTHENTICATION_STATUS_TYPE cloud_user_authentication_status
        {
            get
            {
                return this.cloud_user_authentication_statusField;
            }
            set
            {
                this.cloud_user_authentication_statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cloud_user_authentication_statusSpecified
        {
            get
            {
                return this.cloud_user_authentication_statusFieldSpecified;
            }
            set
            {
                this.cloud_user_authentication_statusFieldSpecified = value;
            }
        }
    }
}
