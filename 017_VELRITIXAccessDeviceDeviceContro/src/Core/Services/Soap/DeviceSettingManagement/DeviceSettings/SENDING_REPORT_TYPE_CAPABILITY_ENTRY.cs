using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SENDING_REPORT_TYPE_CAPABILITY_ENTRY {
        
        private SENDING_REPORT_TYPE[] sending_reportField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("sending_report")]
        public SENDING_REPORT_TYPE[] sending_report {
            get {
                return this.sending_reportField;
            }
            set {
                this.sending_reportField = value;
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
