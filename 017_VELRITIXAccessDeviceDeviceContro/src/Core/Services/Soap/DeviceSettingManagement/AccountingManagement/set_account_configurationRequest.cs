#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management", IsNullable=false)]
    public partial class set_account_configurationRequest
    {

        /// <remarks/>
        public ACCOUNT_MANAGEMENT_ENTRY account_management { get; set; }
    }
}
