namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JOB_NAME_ENTRY
    {
        private string job_nameField;
        private JOB_NAME_ADDITIONAL_INFORMATION_TYPE additional_informationField;
        private bool additional_informationFieldSpecified;
        public string job_name
        {
            get
            {
                return this.job_nameField;
            }
            set
            {
                this.job_nameField = value;
            }
        }
        public JOB_NAME_ADDITIONAL_INFORMATION_TYPE additional_information
        {
            get
            {
                return this.additional_informationField;
            }
            set
            {
                this.additional_informationField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_informationSpecified
        {
            get
            {
                return this.additional_informationFieldSpecified;
            }
            set
            {
                this.additional_informationFieldSpecified = value;
            }
        }
    }
}
