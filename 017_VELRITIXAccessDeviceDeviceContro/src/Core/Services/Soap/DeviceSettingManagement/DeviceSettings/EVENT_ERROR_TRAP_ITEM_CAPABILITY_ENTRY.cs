namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class EVENT_ERROR_TRAP_ITEM_CAPABILITY_ENTRY
    {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY add_paperField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY add_tonerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY paper_jamField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY low_tonerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY cover_openField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY all_other_errorsField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY near_full_waste_tonerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY full_waste_tonerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY sanitization_startField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY detect_unknown_prog_tamperField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_time_soonField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_timeField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY add_paper
        {
            get
            {
                return this.add_paperField;
            }
            set
            {
                this.add_paperField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY add_toner
        {
            get
            {
                return this.add_tonerField;
            }
            set
            {
                this.add_tonerField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY paper_jam
        {
            get
            {
                return this.paper_jamField;
            }
            set
            {
                this.paper_jamField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY low_toner
        {
            get
            {
                return this.low_tonerField;
            }
            set
            {
                this.low_tonerField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY cover_open
        {
            get
            {
                return this.cover_openField;
            }
            set
            {
                this.cover_openField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY all_other_errors
        {
            get
            {
                return this.all_other_errorsField;
            }
            set
            {
                this.all_other_errorsField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY near_full_waste_toner
        {
            get
            {
                return this.near_full_waste_tonerField;
            }
            set
            {
                this.near_full_waste_tonerField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY full_waste_toner
        {
            get
            {
                return this.full_waste_tonerField;
            }
            set
            {
                this.full_waste_tonerField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY sanitization_start
        {
            get
            {
                return this.sanitization_startField;
            }
            set
            {
                this.sanitization_startField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY detect_unknown_prog_tamper
        {
            get
            {
                return this.detect_unknown_prog_tamperField;
            }
            set
            {
                this.detect_unknown_prog_tamperField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_time_soon
        {
            get
            {
                return this.maintenance_time_soonField;
            }
            set
            {
                this.maintenance_time_soonField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_time
        {
            get
            {
                return this.maintenance_timeField;
            }
            set
            {
                this.maintenance_timeField = value;
            }
        }
    }
}
