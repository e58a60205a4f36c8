namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    /// <summary>
    /// Result of starting a card reader firmware update, and the id under which its download can be followed.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/firmware_upgrade")]
    public partial class start_card_reader_firmware_updateResponse
    {
        public RESULT_CODE_TYPE result { get; set; }

        public int id { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified { get; set; }
    }
}
