namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    /// <summary>
    /// Stamp font choices the device offers (same shape as in the scan operation service).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public partial class STAMP_FONT_SETTING_CAPABILITY_ENTRY
    {
        [System.Xml.Serialization.XmlElementAttribute("size")]
        public string[] size { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("style")]
        public STAMP_FONT_STYLE_TYPE[] style { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("type")]
        public STAMP_FONT_TYPE[] type { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("color")]
        public STAMP_FONT_COLOR_TYPE[] color { get; set; }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY density { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("background")]
        public STAMP_BACKGROUND_TYPE[] background { get; set; }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY position_adjustment_left_right { get; set; }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY position_adjustment_top_bottom { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("duplex_position_alignment")]
        public ON_OFF_TYPE[] duplex_position_alignment { get; set; }
    }
}
