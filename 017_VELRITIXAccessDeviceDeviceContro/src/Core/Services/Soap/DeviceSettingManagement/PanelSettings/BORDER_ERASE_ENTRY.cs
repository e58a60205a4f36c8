namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BORDER_ERASE_ENTRY
    {
        private BORDER_ERASE_MODE_TYPE modeField;
        private bool modeFieldSpecified;
        private BORDER_ERASE_SIZE_ENTRY erase_sizeField;
        private BACK_BORDER_ERASE_TYPE back_border_eraseField;
        private bool back_border_eraseFieldSpecified;
        public BORDER_ERASE_MODE_TYPE mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified
        {
            get
            {
                return this.modeFieldSpecified;
            }
            set
            {
                this.modeFieldSpecified = value;
            }
        }
        public BORDER_ERASE_SIZE_ENTRY erase_size
        {
            get
            {
                return this.erase_sizeField;
            }
            set
            {
                this.erase_sizeField = value;
            }
        }
        public BACK_BORDER_ERASE_TYPE back_border_erase
        {
            get
            {
                return this.back_border_eraseField;
            }
            set
            {
                this.back_border_eraseField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_border_eraseSpecified
        {
            get
            {
                return this.back_border_eraseFieldSpecified;
            }
            set
            {
                this.back_border_eraseFieldSpecified = value;
            }
        }
    }
}
