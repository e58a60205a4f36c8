namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Settings of the polling box: whether documents are deleted after sending and whether they are overwritten.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class POLLINGBOX_INFORMATION_ENTRY
    {
        public ON_OFF_TYPE delete_setting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delete_settingSpecified { get; set; }

        public ON_OFF_TYPE over_write { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool over_writeSpecified { get; set; }
    }
}
