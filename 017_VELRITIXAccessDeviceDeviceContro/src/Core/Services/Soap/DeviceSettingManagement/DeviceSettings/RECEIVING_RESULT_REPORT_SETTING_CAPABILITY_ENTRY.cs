using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class RECEIVING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY {
        
        private RECEIVING_REPORT_TYPE_CAPABILITY_ENTRY result_report_settingField;
        
        private REPORT_METHOD_TYPE_CAPABILITY_ENTRY report_method_settingField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY destinationField;
        
        public RECEIVING_REPORT_TYPE_CAPABILITY_ENTRY result_report_setting {
            get {
                return this.result_report_settingField;
            }
            set {
                this.result_report_settingField = value;
            }
        }
        
        public REPORT_METHOD_TYPE_CAPABILITY_ENTRY report_method_setting {
            get {
                return this.report_method_settingField;
            }
            set {
                this.report_method_settingField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
    }
}
