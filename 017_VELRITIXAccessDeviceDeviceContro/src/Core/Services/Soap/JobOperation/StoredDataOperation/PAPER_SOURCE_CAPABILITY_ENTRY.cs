namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class PAPER_SOURCE_CAPABILITY_ENTRY
    {
        
        private AUTO_MANUAL_TYPE_CAPABILITY_ENTRY feeder_selectionField;
        
        private FEEDER_TYPE_CAPABILITY_ENTRY feederField;
        
        private MP_TRAY_SETTING_CAPABILITY_ENTRY mp_tray_settingField;
        
        /// <remarks/>
        public AUTO_MANUAL_TYPE_CAPABILITY_ENTRY feeder_selection
        {
            get
            {
                return this.feeder_selectionField;
            }
            set
            {
                this.feeder_selectionField = value;
            }
        }
        
        /// <remarks/>
        public FEEDER_TYPE_CAPABILITY_ENTRY feeder
        {
            get
            {
                return this.feederField;
            }
            set
            {
                this.feederField = value;
            }
        }
        
        /// <remarks/>
        public MP_TRAY_SETTING_CAPABILITY_ENTRY mp_tray_setting
        {
            get
            {
                return this.mp_tray_settingField;
            }
            set
            {
                this.mp_tray_settingField = value;
            }
        }
    }
}
