#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting", IsNullable=false)]
    public partial class get_ifax_configurationRequest
    {

        /// <remarks/>
        public IFAX_SETTING_ENTRY_TYPE type { get; set; }
    }
}
