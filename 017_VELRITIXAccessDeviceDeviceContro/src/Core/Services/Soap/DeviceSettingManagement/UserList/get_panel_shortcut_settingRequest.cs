#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class get_panel_shortcut_settingRequest
    {
        private string login_user_nameField;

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
    }
}
