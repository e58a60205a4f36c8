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
    public partial class add_documentRequest
    {
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;

        /// <remarks/>
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information
        {
            get
            {
                return this.identification_informationField;
            }
            set
            {
                this.identification_informationField = value;
            }
        }

        /// <remarks/>
        public DOCUMENT_INFORMATION_ENTRY document_information { get; set; }

        /// <remarks/>
        public string signature_method { get; set; }
    }
}
