#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_one_touch_key_listResponse
    {
        private RESULT_CODE_TYPE resultField;

        private ONE_TOUCH_KEY_ENTRY[] personal_addressField;

        private ONE_TOUCH_KEY_ENTRY[] group_addressField;

        private ONE_TOUCH_KEY_ENTRY[] informationField;

        /// <remarks/>
        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("personal_address")]
        public ONE_TOUCH_KEY_ENTRY[] personal_address
        {
            get
            {
                return this.personal_addressField;
            }
            set
            {
                this.personal_addressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("group_address")]
        public ONE_TOUCH_KEY_ENTRY[] group_address
        {
            get
            {
                return this.group_addressField;
            }
            set
            {
                this.group_addressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("information")]
        public ONE_TOUCH_KEY_ENTRY[] information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }
    }
}
