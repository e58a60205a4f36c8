namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    /// <summary>
    /// State of a firmware download.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/firmware_upgrade")]
    public partial class get_download_statusResponse
    {
        public RESULT_CODE_TYPE result { get; set; }

        public STATUS_TYPE status { get; set; }
    }
}
