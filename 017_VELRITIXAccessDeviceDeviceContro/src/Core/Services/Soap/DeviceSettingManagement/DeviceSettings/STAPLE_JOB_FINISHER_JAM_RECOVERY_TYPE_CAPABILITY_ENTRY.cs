#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE_CAPABILITY_ENTRY {
        
        private STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE[] itemField;
        
        private READ_WRITE_TYPE itemField1;
        
        [System.Xml.Serialization.XmlElementAttribute("staple_job_finisher_jam_recovery")]
        public STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE[] staple_job_finisher_jam_recovery {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
    }
}
#pragma warning restore 1591
