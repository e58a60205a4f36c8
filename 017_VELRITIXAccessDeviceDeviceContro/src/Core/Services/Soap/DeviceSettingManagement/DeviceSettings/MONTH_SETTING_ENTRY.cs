using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MONTH_SETTING_ENTRY {
        
        private ON_OFF_TYPE januaryField;
        
        private bool januaryFieldSpecified;
        
        private ON_OFF_TYPE februaryField;
        
        private bool februaryFieldSpecified;
        
        private ON_OFF_TYPE marchField;
        
        private bool marchFieldSpecified;
        
        private ON_OFF_TYPE aprilField;
        
        private bool aprilFieldSpecified;
        
        private ON_OFF_TYPE mayField;
        
        private bool mayFieldSpecified;
        
        private ON_OFF_TYPE juneField;
        
        private bool juneFieldSpecified;
        
        private ON_OFF_TYPE julyField;
        
        private bool julyFieldSpecified;
        
        private ON_OFF_TYPE augustField;
        
        private bool augustFieldSpecified;
        
        private ON_OFF_TYPE septemberField;
        
        private bool septemberFieldSpecified;
        
        private ON_OFF_TYPE octoberField;
        
        private bool octoberFieldSpecified;
        
        private ON_OFF_TYPE novemberField;
        
        private bool novemberFieldSpecified;
        
        private ON_OFF_TYPE decemberField;
        
        private bool decemberFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE january {
            get {
                return this.januaryField;
            }
            set {
                this.januaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool januarySpecified {
            get {
                return this.januaryFieldSpecified;
            }
            set {
                this.januaryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE february {
            get {
                return this.februaryField;
            }
            set {
                this.februaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool februarySpecified {
            get {
                return this.februaryFieldSpecified;
            }
            set {
                this.februaryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE march {
            get {
                return this.marchField;
            }
            set {
                this.marchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marchSpecified {
            get {
                return this.marchFieldSpecified;
            }
            set {
                this.marchFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE april {
            get {
                return this.aprilField;
            }
            set {
                this.aprilField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aprilSpecified {
            get {
                return this.aprilFieldSpecified;
            }
            set {
                this.aprilFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE may {
            get {
                return this.mayField;
            }
            set {
                this.mayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maySpecified {
            get {
                return this.mayFieldSpecified;
            }
            set {
                this.mayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE june {
            get {
                return this.juneField;
            }
            set {
                this.juneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool juneSpecified {
            get {
                return this.juneFieldSpecified;
            }
            set {
                this.juneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE july {
            get {
                return this.julyField;
            }
            set {
                this.julyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool julySpecified {
            get {
                return this.julyFieldSpecified;
            }
            set {
                this.julyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE august {
            get {
                return this.augustField;
            }
            set {
                this.augustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool augustSpecified {
            get {
                return this.augustFieldSpecified;
            }
            set {
                this.augustFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE september {
            get {
                return this.septemberField;
            }
            set {
                this.septemberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool septemberSpecified {
            get {
                return this.septemberFieldSpecified;
            }
            set {
                this.septemberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE october {
            get {
                return this.octoberField;
            }
            set {
                this.octoberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool octoberSpecified {
            get {
                return this.octoberFieldSpecified;
            }
            set {
                this.octoberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE november {
            get {
                return this.novemberField;
            }
            set {
                this.novemberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool novemberSpecified {
            get {
                return this.novemberFieldSpecified;
            }
            set {
                this.novemberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE december {
            get {
                return this.decemberField;
            }
            set {
                this.decemberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decemberSpecified {
            get {
                return this.decemberFieldSpecified;
            }
            set {
                this.decemberFieldSpecified = value;
            }
        }
    }
}
