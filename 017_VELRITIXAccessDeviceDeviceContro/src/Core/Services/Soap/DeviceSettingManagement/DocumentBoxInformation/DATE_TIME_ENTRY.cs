namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Date and time as the device sends it (month counts from 0, year from 1900).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class DATE_TIME_ENTRY
    {
        public int second { get; set; }

        public int minute { get; set; }

        public int hour { get; set; }

        public int day { get; set; }

        public int month { get; set; }

        public int year { get; set; }

        public int wday { get; set; }

        public int yday { get; set; }

        public int is_dst { get; set; }

        public int time_zone { get; set; }
    }
}
