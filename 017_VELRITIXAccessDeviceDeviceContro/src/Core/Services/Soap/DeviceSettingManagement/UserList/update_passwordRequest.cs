#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class update_passwordRequest
    {
        private string current_passwordField;

        /// <remarks/>
        public string current_password
        {
            get
            {
                return this.current_passwordField;
            }
            set
            {
                this.current_passwordField = value;
            }
        }

        private string new_passwordField;

        /// <remarks/>
        public string new_password
        {
            get
            {
                return this.new_passwordField;
            }
            set
            {
                this.new_passwordField = value;
            }
        }
    }
}
