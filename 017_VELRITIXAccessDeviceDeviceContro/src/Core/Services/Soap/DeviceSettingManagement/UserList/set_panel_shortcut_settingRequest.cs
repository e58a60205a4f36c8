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
    public partial class set_panel_shortcut_settingRequest
    {
        
        private string login_user_nameField;
        
        private string machine_codeField;
        
        private PANEL_SHORTCUT_SETTING_ENTRY shortcut_settingField;
        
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
        public string machine_code
        {
            get
            {
                return this.machine_codeField;
            }
            set
            {
                this.machine_codeField = value;
            }
        }
        
        /// <remarks/>
        public PANEL_SHORTCUT_SETTING_ENTRY shortcut_setting
        {
            get
            {
                return this.shortcut_settingField;
            }
            set
            {
                this.shortcut_settingField = value;
            }
        }
    }
}
