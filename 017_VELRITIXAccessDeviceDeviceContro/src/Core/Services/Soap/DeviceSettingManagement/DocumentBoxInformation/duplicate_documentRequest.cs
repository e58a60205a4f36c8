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
    public partial class duplicate_documentRequest
    {

        /// <remarks/>
        public ON_OFF_TYPE over_write { get; set; }

        /// <remarks/>
        public DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY source { get; set; }

        /// <remarks/>
        public DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY target { get; set; }
    }
}
