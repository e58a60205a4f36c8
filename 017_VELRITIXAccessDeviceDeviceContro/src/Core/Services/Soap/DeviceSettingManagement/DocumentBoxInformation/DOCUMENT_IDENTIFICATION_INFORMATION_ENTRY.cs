namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// A document in a box: the box (kind, number, password) and the document name.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY
    {
        public BOX_TYPE box_type { get; set; }

        public BOX_INDICATOR_ENTRY box_indicator { get; set; }

        public string box_password { get; set; }

        public string document_name { get; set; }
    }
}
