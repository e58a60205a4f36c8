namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum IFAX_IMAGE_FILE_FORMAT_TYPE
    {
        /// <remarks/>
        TIFF_JBIG,

        /// <remarks/>
        TIFF_MH,

        /// <remarks/>
        TIFF_MMR,

        /// <remarks/>
        TIFF_MR,
    }
}
