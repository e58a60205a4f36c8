namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ORIGINAL_SIZE_SETTING_ENTRY
    {
        private ORIGINAL_SIZE_MODE_TYPE original_size_modeField;
        private bool original_size_modeFieldSpecified;
        private ORIGINAL_SIZE_TYPE original_sizeField;
        private bool original_sizeFieldSpecified;
        private CUSTOM_SIZE_ENTRY original_custom_sizeField;
        private ON_OFF_TYPE long_originalField;
        private bool long_originalFieldSpecified;
        private ORIGINAL_ORIENTATION_TYPE original_orientationField;
        private bool original_orientationFieldSpecified;
        private ORIGINAL_SIZE_MIXED_ENTRY original_size_mixedField;
        public ORIGINAL_SIZE_MODE_TYPE original_size_mode
        {
            get
            {
                return this.original_size_modeField;
            }
            set
            {
                this.original_size_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_size_modeSpecified
        {
            get
            {
                return this.original_size_modeFieldSpecified;
            }
            set
            {
                this.original_size_modeFieldSpecified = value;
            }
        }
        public ORIGINAL_SIZE_TYPE original_size
        {
            get
            {
                return this.original_sizeField;
            }
            set
            {
                this.original_sizeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_sizeSpecified
        {
            get
            {
                return this.original_sizeFieldSpecified;
            }
            set
            {
                this.original_sizeFieldSpecified = value;
            }
        }
        public CUSTOM_SIZE_ENTRY original_custom_size
        {
            get
            {
                return this.original_custom_sizeField;
            }
            set
            {
                this.original_custom_sizeField = value;
            }
        }
        public ON_OFF_TYPE long_original
        {
            get
            {
                return this.long_originalField;
            }
            set
            {
                this.long_originalField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool long_originalSpecified
        {
            get
            {
                return this.long_originalFieldSpecified;
            }
            set
            {
                this.long_originalFieldSpecified = value;
            }
        }
        public ORIGINAL_ORIENTATION_TYPE original_orientation
        {
            get
            {
                return this.original_orientationField;
            }
            set
            {
                this.original_orientationField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_orientationSpecified
        {
            get
            {
                return this.original_orientationFieldSpecified;
            }
            set
            {
                this.original_orientationFieldSpecified = value;
            }
        }
        public ORIGINAL_SIZE_MIXED_ENTRY original_size_mixed
        {
            get
            {
                return this.original_size_mixedField;
            }
            set
            {
                this.original_size_mixedField = value;
            }
        }
    }
}
