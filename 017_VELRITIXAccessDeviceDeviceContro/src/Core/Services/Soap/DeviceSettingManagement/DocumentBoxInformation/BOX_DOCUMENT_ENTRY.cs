namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// One document in a box.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_DOCUMENT_ENTRY
    {
        public DOCUMENT_COMMON_ENTRY common { get; set; }

        public BOX_DOCUMENT_FORM_TYPE form { get; set; }

        public ON_OFF_TYPE printing_only { get; set; }

        public string original_data_type { get; set; }

        public int data_size { get; set; }
    }
}
