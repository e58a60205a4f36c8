namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ORIGINAL_SIZE_MIXED_ENTRY
    {
        private ORIGINAL_SIZE_MIXED_MODE_TYPE modeField;
        private bool modeFieldSpecified;
        private ORIGINAL_SIZE_MIXED_WIDTH_TYPE widthField;
        private bool widthFieldSpecified;
        private PAPER_DIRECTION_TYPE top_page_directionField;
        private bool top_page_directionFieldSpecified;
        public ORIGINAL_SIZE_MIXED_MODE_TYPE mode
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
        public ORIGINAL_SIZE_MIXED_WIDTH_TYPE width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified
        {
            get
            {
                return this.widthFieldSpecified;
            }
            set
            {
                this.widthFieldSpecified = value;
            }
        }
        public PAPER_DIRECTION_TYPE top_page_direction
        {
            get
            {
                return this.top_page_directionField;
            }
            set
            {
                this.top_page_directionField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool top_page_directionSpecified
        {
            get
            {
                return this.top_page_directionFieldSpecified;
            }
            set
            {
                this.top_page_directionFieldSpecified = value;
            }
        }
    }
}
