/*
 * Holds the stamp setting capability and the stamp additional information capability that together
 * describe a Bates stamp, for XML serialization in the stored_data_operation namespace. Both are
 * plain reference properties that stay null until assigned.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public class BATES_STAMP_CAPABILITY_ENTRY
    {

        private STAMP_SETTING_CAPABILITY_ENTRY stamp_settingField;

        /// <summary>
        /// Backs the stamp_additional_information_setting property. The serializer takes the
        /// element name from that property, not from this field, so renaming the field leaves the
        /// XML unchanged.
        /// </summary>
        private STAMP_ADDITIONAL_INFORMATION_SETTING_CAPABILITY_ENTRY stamp_additional_informationField;

        /// <remarks/>
        public STAMP_SETTING_CAPABILITY_ENTRY stamp_setting {
            get {
                return this.stamp_settingField;
            }
            set {
                this.stamp_settingField = value;
            }
        }

        /// <remarks/>
        public STAMP_ADDITIONAL_INFORMATION_SETTING_CAPABILITY_ENTRY stamp_additional_information_setting {
            get {
                return this.stamp_additional_informationField;
            }
            set {
                this.stamp_additional_informationField = value;
            }
        }
    }
}
