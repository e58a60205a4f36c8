namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Boxes to update, each by its identification and its new settings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class update_box_informationRequest
    {
        [System.Xml.Serialization.XmlElementAttribute("information")]
        public BOX_UPDATE_INFORMATION_ENTRY[] information { get; set; }
    }
}
