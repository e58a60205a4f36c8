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
    public partial class FELICA_READ_SETTING_ENTRY {
        
        private string system_codeField;
        
        private string service_code_1Field;
        
        private int number_of_blocks_in_service_code_1Field;
        
        private bool number_of_blocks_in_service_code_1FieldSpecified;
        
        private string service_code_2Field;
        
        private int number_of_blocks_in_service_code_2Field;
        
        private bool number_of_blocks_in_service_code_2FieldSpecified;
        
        /// <remarks/>
        public string system_code {
            get {
                return this.system_codeField;
            }
            set {
                this.system_codeField = value;
            }
        }
        
        /// <remarks/>
        public string service_code_1 {
            get {
                return this.service_code_1Field;
            }
            set {
                this.service_code_1Field = value;
            }
        }
        
        /// <remarks/>
        public int number_of_blocks_in_service_code_1 {
            get {
                return this.number_of_blocks_in_service_code_1Field;
            }
            set {
                this.number_of_blocks_in_service_code_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool number_of_blocks_in_service_code_1Specified {
            get {
                return this.number_of_blocks_in_service_code_1FieldSpecified;
            }
            set {
                this.number_of_blocks_in_service_code_1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string service_code_2 {
            get {
                return this.service_code_2Field;
            }
            set {
                this.service_code_2Field = value;
            }
        }
        
        /// <remarks/>
        public int number_of_blocks_in_service_code_2 {
            get {
                return this.number_of_blocks_in_service_code_2Field;
            }
            set {
                this.number_of_blocks_in_service_code_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool number_of_blocks_in_service_code_2Specified {
            get {
                return this.number_of_blocks_in_service_code_2FieldSpecified;
            }
            set {
                this.number_of_blocks_in_service_code_2FieldSpecified = value;
            }
        }
    }
}
