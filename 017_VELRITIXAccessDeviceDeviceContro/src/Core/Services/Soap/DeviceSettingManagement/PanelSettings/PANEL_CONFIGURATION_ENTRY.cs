namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    /// <summary>
    /// Panel configuration: the address books the panel opens first.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class PANEL_CONFIGURATION_ENTRY
    {


        /// <remarks/>
        public DEFAULT_ADDRESS_BOOK_TYPE default_address_book { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_address_bookSpecified { get; set; }

        /// <remarks/>
        public DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE default_external_address_book { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_external_address_bookSpecified { get; set; }
    }
}
