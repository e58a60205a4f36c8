#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation", IsNullable=false)]
    public partial class prepare_sending_dataRequest
    {
        private string file_nameField;

        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;

        /// <remarks/>
        public string file_name
        {
            get
            {
                return this.file_nameField;
            }
            set
            {
                this.file_nameField = value;
            }
        }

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
        public SEND_SETTING_ENTRY box_send_setting { get; set; }
    }
}
