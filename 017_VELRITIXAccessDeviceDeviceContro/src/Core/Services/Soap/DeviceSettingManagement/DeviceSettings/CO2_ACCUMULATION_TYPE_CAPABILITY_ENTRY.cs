namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class CO2_ACCUMULATION_TYPE_CAPABILITY_ENTRY {
        
        private CO2_ACCUMULATION_TYPE[] co2_accumulationField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("co2_accumulation")]
        public CO2_ACCUMULATION_TYPE[] co2_accumulation {
            get {
                return this.co2_accumulationField;
            }
            set {
                this.co2_accumulationField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }
}
