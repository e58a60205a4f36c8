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
    public partial class search_forward_information_by_forward_conditionRequest
    {
        private FORWARD_CONDITION_ENTRY forward_conditionField;

        private REQUIREMENT_TYPE requirement_typeField;

        /// <remarks/>
        public FORWARD_CONDITION_ENTRY forward_condition
        {
            get
            {
                return this.forward_conditionField;
            }
            set
            {
                this.forward_conditionField = value;
            }
        }

        /// <remarks/>
        public REQUIREMENT_TYPE requirement_type
        {
            get
            {
                return this.requirement_typeField;
            }
            set
            {
                this.requirement_typeField = value;
            }
        }
    }
}
