namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public class IMAGE_EDIT_SETTING_ENTRY
    {

        private ON_OFF_TYPE centeringField;

        private bool centeringFieldSpecified;

        public ON_OFF_TYPE centering {
            get {
                return this.centeringField;
            }
            set {
                this.centeringField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool centeringSpecified {
            get {
                return this.centeringFieldSpecified;
            }
            set {
                this.centeringFieldSpecified = value;
            }
        }
    }
}
