#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public partial class SHORTCUT_SETTING_PARAMETER_ENTRY
    {
        
        private uint idField;
        
        private int using_stringField;
        
        private uint numericalField;
        
        private string stringField;
        
        /// <remarks/>
        public uint id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public int using_string
        {
            get
            {
                return this.using_stringField;
            }
            set
            {
                this.using_stringField = value;
            }
        }
        
        /// <remarks/>
        public uint numerical
        {
            get
            {
                return this.numericalField;
            }
            set
            {
                this.numericalField = value;
            }
        }
        
        /// <remarks/>
        public string @string
        {
            get
            {
                return this.stringField;
            }
            set
            {
                this.stringField = value;
            }
        }
    }
}
