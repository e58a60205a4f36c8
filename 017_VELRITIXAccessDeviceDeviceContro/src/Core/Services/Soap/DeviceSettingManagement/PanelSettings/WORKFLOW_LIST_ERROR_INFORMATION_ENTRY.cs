#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_LIST_ERROR_INFORMATION_ENTRY {
        
        private WORKFLOW_INFORMATION_ENTRY workflow_informationField;
        
        private RESULT_CODE_TYPE resultField;

        public WORKFLOW_INFORMATION_ENTRY workflow_information {
            get {
                return this.workflow_informationField;
            }
            set {
                this.workflow_informationField = value;
            }
        }
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
#pragma warning restore CS1591
