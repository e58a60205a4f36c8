namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class EVENT_ERROR_TRAP_ITEM_ENTRY {
        
        private ON_OFF_TYPE add_paperField;
        
        private bool add_paperFieldSpecified;
        
        private ON_OFF_TYPE add_tonerField;
        
        private bool add_tonerFieldSpecified;
        
        private ON_OFF_TYPE paper_jamField;
        
        private bool paper_jamFieldSpecified;
        
        private ON_OFF_TYPE low_tonerField;
        
        private bool low_tonerFieldSpecified;
        
        private ON_OFF_TYPE cover_openField;
        
        private bool cover_openFieldSpecified;
        
        private ON_OFF_TYPE all_other_errorsField;
        
        private bool all_other_errorsFieldSpecified;
        
        private ON_OFF_TYPE near_full_waste_tonerField;
        
        private bool near_full_waste_tonerFieldSpecified;
        
        private ON_OFF_TYPE full_waste_tonerField;
        
        private bool full_waste_tonerFieldSpecified;
        
        public ON_OFF_TYPE add_paper {
            get {
                return this.add_paperField;
            }
            set {
                this.add_paperField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool add_paperSpecified {
            get {
                return this.add_paperFieldSpecified;
            }
            set {
                this.add_paperFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE add_toner {
            get {
                return this.add_tonerField;
            }
            set {
                this.add_tonerField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool add_tonerSpecified {
            get {
                return this.add_tonerFieldSpecified;
            }
            set {
                this.add_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE paper_jam {
            get {
                return this.paper_jamField;
            }
            set {
                this.paper_jamField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool paper_jamSpecified {
            get {
                return this.paper_jamFieldSpecified;
            }
            set {
                this.paper_jamFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE low_toner {
            get {
                return this.low_tonerField;
            }
            set {
                this.low_tonerField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool low_tonerSpecified {
            get {
                return this.low_tonerFieldSpecified;
            }
            set {
                this.low_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE cover_open {
            get {
                return this.cover_openField;
            }
            set {
                this.cover_openField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool cover_openSpecified {
            get {
                return this.cover_openFieldSpecified;
            }
            set {
                this.cover_openFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE all_other_errors {
            get {
                return this.all_other_errorsField;
            }
            set {
                this.all_other_errorsField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool all_other_errorsSpecified {
            get {
                return this.all_other_errorsFieldSpecified;
            }
            set {
                this.all_other_errorsFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE near_full_waste_toner {
            get {
                return this.near_full_waste_tonerField;
            }
            set {
                this.near_full_waste_tonerField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool near_full_waste_tonerSpecified {
            get {
                return this.near_full_waste_tonerFieldSpecified;
            }
            set {
                this.near_full_waste_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE full_waste_toner {
            get {
                return this.full_waste_tonerField;
            }
            set {
                this.full_waste_tonerField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool full_waste_tonerSpecified {
            get {
                return this.full_waste_tonerFieldSpecified;
            }
            set {
                this.full_waste_tonerFieldSpecified = value;
            }
        }
    }
}
