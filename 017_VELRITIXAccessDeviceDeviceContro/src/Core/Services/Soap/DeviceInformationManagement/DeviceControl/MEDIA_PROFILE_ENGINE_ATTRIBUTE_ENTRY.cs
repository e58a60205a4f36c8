namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <summary>
    /// Engine adjustments of a media profile; each value is sent and read only when its Specified flag is set.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY
    {
        public int air_volume { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool air_volumeSpecified { get; set; }

        public double back_margine_adjust { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_margine_adjustSpecified { get; set; }

        public int curl_correct_fd { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool curl_correct_fdSpecified { get; set; }

        public int curl_correct_fu { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool curl_correct_fuSpecified { get; set; }

        public int decal_duplex { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decal_duplexSpecified { get; set; }

        public int decal_simplex_facedown { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decal_simplex_facedownSpecified { get; set; }

        public int deck_adjust { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deck_adjustSpecified { get; set; }

        public MEDIA_PROFILE_EMCOSS_DEPTH_TYPE emboss_depth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool emboss_depthSpecified { get; set; }

        public int front_adjust_1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_adjust_1Specified { get; set; }

        public int front_adjust_2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_adjust_2Specified { get; set; }

        public int front_col_correct { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_col_correctSpecified { get; set; }

        public double front_margine_adjust { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_margine_adjustSpecified { get; set; }

        public int gloss_adjust { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gloss_adjustSpecified { get; set; }

        public int head_distance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool head_distanceSpecified { get; set; }

        public int hotair_assist_fan { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hotair_assist_fanSpecified { get; set; }

        public int left_adjust_1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool left_adjust_1Specified { get; set; }

        public int left_adjust_2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool left_adjust_2Specified { get; set; }

        public int loop_adjust { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool loop_adjustSpecified { get; set; }

        public int negative_pressure_intermediate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool negative_pressure_intermediateSpecified { get; set; }

        public int negative_pressure_print { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool negative_pressure_printSpecified { get; set; }

        public double paper_inversion_match { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_inversion_matchSpecified { get; set; }

        public int rear_col_correct { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rear_col_correctSpecified { get; set; }

        public MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE toner_limit_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toner_limit_modeSpecified { get; set; }

        public int trans_voltage_1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trans_voltage_1Specified { get; set; }

        public int trans_voltage_2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trans_voltage_2Specified { get; set; }

        public int wrinkle_corrent_1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wrinkle_corrent_1Specified { get; set; }

        public int wrinkle_corrent_2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wrinkle_corrent_2Specified { get; set; }

        public double zoom_1_x { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_1_xSpecified { get; set; }

        public double zoom_1_y { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_1_ySpecified { get; set; }

        public double zoom_2_x { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_2_xSpecified { get; set; }

        public double zoom_2_y { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_2_ySpecified { get; set; }
    }
}
