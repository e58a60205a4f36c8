namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <summary>
    /// One application installed on the device, with its licence and trial state as the device reports it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public partial class HYPAS_APPLICATION_ENTRY
    {
        public string application_number { get; set; }

        public string application_name { get; set; }

        public string version { get; set; }

        public LICENSE_TYPE license_type { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool license_typeSpecified { get; set; }

        public ACTIVATION_KEY_REQUIRED_TYPE activation_key_required { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activation_key_requiredSpecified { get; set; }

        public TRIAL_LICENSE_ENABLED_TYPE trial_license_can_be_enabled { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trial_license_can_be_enabledSpecified { get; set; }

        public DATE_TIME_ENTRY licensed_date { get; set; }

        public int remaining_trial_counts { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remaining_trial_countsSpecified { get; set; }

        public DATE_TIME_ENTRY expiration_date_of_trial { get; set; }

        public APPLICATION_STATE_TYPE application_state { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool application_stateSpecified { get; set; }

        public string manufacturer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("application_category")]
        public APPLICATION_CATEGORY_TYPE[] application_category { get; set; }

        public PROGRAM_TYPE program_type { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool program_typeSpecified { get; set; }

        public ICON_INFORMATION_ENTRY icon { get; set; }
    }
}
