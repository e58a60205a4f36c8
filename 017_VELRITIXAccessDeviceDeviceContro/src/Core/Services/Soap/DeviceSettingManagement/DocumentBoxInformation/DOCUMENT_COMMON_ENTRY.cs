namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// What every stored document has: name, pages, paper size, resolution and when it was stored.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class DOCUMENT_COMMON_ENTRY
    {
        public string name { get; set; }

        public int page_count { get; set; }

        public string paper_size { get; set; }

        public BOX_RESOLUTION_TYPE resolution { get; set; }

        public DATE_TIME_ENTRY register_date { get; set; }
    }
}
