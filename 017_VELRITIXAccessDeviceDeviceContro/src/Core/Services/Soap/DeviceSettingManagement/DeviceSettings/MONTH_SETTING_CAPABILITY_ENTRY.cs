using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class MONTH_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY januaryField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY februaryField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY marchField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY aprilField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY mayField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY juneField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY julyField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY augustField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY septemberField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY octoberField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY novemberField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY decemberField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY january {
            get {
                return this.januaryField;
            }
            set {
                this.januaryField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY february {
            get {
                return this.februaryField;
            }
            set {
                this.februaryField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY march {
            get {
                return this.marchField;
            }
            set {
                this.marchField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY april {
            get {
                return this.aprilField;
            }
            set {
                this.aprilField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY may {
            get {
                return this.mayField;
            }
            set {
                this.mayField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY june {
            get {
                return this.juneField;
            }
            set {
                this.juneField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY july {
            get {
                return this.julyField;
            }
            set {
                this.julyField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY august {
            get {
                return this.augustField;
            }
            set {
                this.augustField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY september {
            get {
                return this.septemberField;
            }
            set {
                this.septemberField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY october {
            get {
                return this.octoberField;
            }
            set {
                this.octoberField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY november {
            get {
                return this.novemberField;
            }
            set {
                this.novemberField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY december {
            get {
                return this.decemberField;
            }
            set {
                this.decemberField = value;
            }
        }
    }
}
