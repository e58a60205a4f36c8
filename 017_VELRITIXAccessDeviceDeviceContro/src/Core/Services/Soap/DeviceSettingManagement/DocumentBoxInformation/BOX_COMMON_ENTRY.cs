namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Settings every box has: name, number, owner, who may use it and its kind.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_COMMON_ENTRY
    {
        public string name { get; set; }

        public int number { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberSpecified { get; set; }

        public string owner { get; set; }

        public OWNER_TYPE owner_type { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool owner_typeSpecified { get; set; }

        public string owner_domain { get; set; }

        public BOX_PERMISSION_SETTING_TYPE permission_setting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool permission_settingSpecified { get; set; }

        public BOX_TYPE type { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified { get; set; }
    }
}
