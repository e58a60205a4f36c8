namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class CUSTOM_IMAGE_QUALITY_FOR_SEND_STORE_ENTRY
    {
        
        private string custom_1_nameField;
        
        private string custom_2_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string custom_1_name
        {
            get
            {
                return this.custom_1_nameField;
            }
            set
            {
                this.custom_1_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string custom_2_name
        {
            get
            {
                return this.custom_2_nameField;
            }
            set
            {
                this.custom_2_nameField = value;
            }
        }
    }
}
