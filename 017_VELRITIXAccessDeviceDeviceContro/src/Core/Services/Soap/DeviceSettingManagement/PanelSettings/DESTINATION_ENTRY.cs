namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DESTINATION_ENTRY
    {
        private JOB_CHILD_ELEMENT_SMB_ENTRY smbField;
        private JOB_CHILD_ELEMENT_FTP_ENTRY ftpField;
        public JOB_CHILD_ELEMENT_SMB_ENTRY smb_settings
        {
            get
            {
                return this.smbField;
            }
            set
            {
                this.smbField = value;
            }
        }
        public JOB_CHILD_ELEMENT_FTP_ENTRY ftp_settings
        {
            get
            {
                return this.ftpField;
            }
            set
            {
                this.ftpField = value;
            }
        }
    }
}
