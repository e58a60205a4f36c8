namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class STAMP_ADDITIONAL_INFORMATION_CHARACTERS_CAPABILITY_ENTRY
    {

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters1Field;

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters2Field;

        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters1
        {
            get
            {
                return this.additional_information_characters1Field;
            }
            set
            {
                this.additional_information_characters1Field = value;
            }
        }

        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters2
        {
            get
            {
                return this.additional_information_characters2Field;
            }
            set
            {
                this.additional_information_characters2Field = value;
            }
        }
    }
}
