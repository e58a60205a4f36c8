namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Result for one document of a request that handled several documents.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class DOCUMENT_ERROR_INFORMATION_ENTRY
    {
        public string document_name { get; set; }

        public RESULT_CODE_TYPE result { get; set; }
    }
}
