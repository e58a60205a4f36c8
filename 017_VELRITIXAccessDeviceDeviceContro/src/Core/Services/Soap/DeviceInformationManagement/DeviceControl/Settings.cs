namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl {
    using System;
    using System.Xml.Serialization;
    
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class export_size_profile_informationResponse {
        
        private RESULT_CODE_TYPE resultField;

        private SIZE_PROFILE_ENTRY[] user_profile_informationField;

        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        [XmlElement("user_profile_information")]
        public SIZE_PROFILE_ENTRY[] user_profile_information {
            get {
                return this.user_profile_informationField;
            }
            set {
                this.user_profile_informationField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsNullable=false)]
    public class export_size_profile_informationRequest {
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsNullable=false)]
    public class create_size_profile_enumerationRequest {
        
        private int numberField;

        private SIZE_PROFILE_SORT_KEY_ENTRY sort_keyField;

        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }

        public SIZE_PROFILE_SORT_KEY_ENTRY sort_key {
            get {
                return this.sort_keyField;
            }
            set {
                this.sort_keyField = value;
            }
        }
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class SIZE_PROFILE_SORT_KEY_ENTRY {
        
        private string directionField;

        private string itemField;

        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }

        public string item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsNullable=false)]
    public class add_media_profile_informationRequest {
        
        private MEDIA_PROFILE_ENTRY[] profile_informationField;

        [XmlElement("profile_information")]
        public MEDIA_PROFILE_ENTRY[] profile_information {
            get {
                return this.profile_informationField;
            }
            set {
                this.profile_informationField = value;
            }
        }
    }
}
