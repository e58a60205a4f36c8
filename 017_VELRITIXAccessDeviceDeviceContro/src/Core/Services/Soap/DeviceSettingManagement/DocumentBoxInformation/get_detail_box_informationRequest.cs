namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Boxes whose detailed settings are asked for, each by its identification.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class get_detail_box_informationRequest
    {
        [System.Xml.Serialization.XmlElementAttribute("identification_information")]
        public BOX_IDENTIFICATION_INFORMATION_ENTRY[] identification_information { get; set; }
    }
}
