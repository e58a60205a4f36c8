namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Settings of one box: the common part plus password, automatic deletion, overwrite, quota and the fax sub-address.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_INFORMATION_ENTRY
    {
        public BOX_COMMON_ENTRY common { get; set; }

        public string password { get; set; }

        public ON_OFF_TYPE auto_document_delete { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_document_deleteSpecified { get; set; }

        public int storage_period { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storage_periodSpecified { get; set; }

        public ON_OFF_TYPE over_write { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool over_writeSpecified { get; set; }

        public int quota_size { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quota_sizeSpecified { get; set; }

        public string sub_address { get; set; }

        public ON_OFF_TYPE delete_after_printed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delete_after_printedSpecified { get; set; }

        /// <remarks/>
        public int used_size { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool used_sizeSpecified { get; set; }
    }
}
