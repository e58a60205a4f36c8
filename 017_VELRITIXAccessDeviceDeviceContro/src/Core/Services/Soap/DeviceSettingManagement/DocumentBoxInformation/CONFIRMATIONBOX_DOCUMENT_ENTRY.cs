namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// One received document in the confirmation box.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class CONFIRMATIONBOX_DOCUMENT_ENTRY
    {
        public string name { get; set; }

        public int page_count { get; set; }

        public RECEIVE_TYPE type { get; set; }

        public string destination { get; set; }

        public DATE_TIME_ENTRY register_date { get; set; }
    }
}
