namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CONTINUOUS_SCAN_ENTRY
    {
        private CONTINUOUS_SCAN_MODE_TYPE modeField;
        private bool modeFieldSpecified;
        private BINDING_TYPE binding_orientationField;
        private bool binding_orientationFieldSpecified;
        public CONTINUOUS_SCAN_MODE_TYPE mode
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
        public BINDING_TYPE binding_orientation
        {
            get
            {
                return this.binding_orientationField;
            }
            set
            {
                this.binding_orientationField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binding_orientationSpecified
        {
            get
            {
                return this.binding_orientationFieldSpecified;
            }
            set
            {
                this.binding_orientationFieldSpecified = value;
            }
        }
    }
}
