#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class delete_confirmationbox_documentRequest
    {
        private string[] nameField;

        /// <remarks/>
        public string[] name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
}
