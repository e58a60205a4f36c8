namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    /// <summary>
    /// Internet fax destination of a personal address with its sending options.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public partial class IFAX_INFORMATION_ENTRY
    {
        public string address { get; set; }

        public FAX_MODE_TYPE mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("send_resolution")]
        public SCAN_RESOLUTION_TYPE[] send_resolution { get; set; }

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.SENDING_MODE_TYPE sending_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_modeSpecified { get; set; }

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.IFAX_IMAGE_FILE_FORMAT_TYPE file_format { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified { get; set; }

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.SENDING_SIZE_TYPE file_size { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_sizeSpecified { get; set; }
    }
}
