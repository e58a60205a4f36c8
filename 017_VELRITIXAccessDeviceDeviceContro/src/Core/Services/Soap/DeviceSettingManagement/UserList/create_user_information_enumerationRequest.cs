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
    public partial class create_user_information_enumerationRequest
    {
        
        private int numberField;
        
        private USER_INFORMATION_FILTER_TYPE filterField;
        
        private bool filterFieldSpecified;
        
        /// <remarks/>
        public int number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        public USER_INFORMATION_FILTER_TYPE filter
        {
            get
            {
                return this.filterField;
            }
            set
            {
                this.filterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filterSpecified
        {
            get
            {
                return this.filterFieldSpecified;
            }
            set
            {
                this.filterFieldSpecified = value;
            }
        }
    }
}
