namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COPY_WORKFLOW_INFORMATION_ENTRY
    {
        private PANEL_PROGRAM_JOB_SETTING_ENTRY job_settingsField;
        public PANEL_PROGRAM_JOB_SETTING_ENTRY job_settings
        {
            get
            {
                return this.job_settingsField;
            }
            set
            {
                this.job_settingsField = value;
            }
        }
    }
}
