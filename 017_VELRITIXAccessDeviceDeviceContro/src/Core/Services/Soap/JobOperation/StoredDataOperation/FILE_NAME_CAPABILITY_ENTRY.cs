/*
 * Describes, for XML serialization, what a file name may hold: a string capability for the name
 * itself and the set of additional information values allowed alongside it.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public class FILE_NAME_CAPABILITY_ENTRY
    {

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY nameField;

        /// <summary>
        /// Serialized through the property below as repeated additional_information elements with
        /// no wrapper element. A null array writes no such element, and on reading each element
        /// found becomes one array item.
        /// </summary>
        private FILE_NAME_ADDITIONAL_INFORMATION_TYPE[] additional_informationField;

        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("additional_information")]
        public FILE_NAME_ADDITIONAL_INFORMATION_TYPE[] additional_information {
            get {
                return this.additional_informationField;
            }
            set {
                this.additional_informationField = value;
            }
        }
    }
}
