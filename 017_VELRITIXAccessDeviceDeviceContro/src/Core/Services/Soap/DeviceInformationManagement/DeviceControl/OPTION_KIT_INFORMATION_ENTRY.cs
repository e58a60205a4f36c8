namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <summary>
    /// State of one option kit on the device: whether it is active, how it was activated and what is left of its trial.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class OPTION_KIT_INFORMATION_ENTRY
    {
        public OPTION_KIT_STATUS_TYPE status { get; set; }

        public ACTIVATE_MODE_TYPE activate_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activate_modeSpecified { get; set; }

        public DATE_TIME_ENTRY expiration_date_of_trial { get; set; }

        public int remaining_trial_counters { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remaining_trial_countersSpecified { get; set; }
    }
}
