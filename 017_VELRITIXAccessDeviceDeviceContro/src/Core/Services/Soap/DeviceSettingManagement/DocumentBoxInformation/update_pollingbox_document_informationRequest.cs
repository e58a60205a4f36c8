namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Renamings of documents in the polling box.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class update_pollingbox_document_informationRequest
    {
        [System.Xml.Serialization.XmlElementAttribute("document_update_information")]
        public BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] document_update_information { get; set; }
    }
}
