namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class STAMP_ADDITIONAL_INFORMATION_SETTING_CAPABILITY_ENTRY
    {

        private ON_OFF_TYPE_CAPABILITY_ENTRY itemField;

        private STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY itemField1;

        private OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY itemField2;

        private STAMP_DATE_FORMAT_TYPE_CAPABILITY_ENTRY itemField3;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY itemField4;

        private STAMP_POSITION_TYPE_CAPABILITY_ENTRY itemField5;

        private FONT_SETTING_CAPABILITY_ENTRY itemField6;

        private STAMP_ADDITIONAL_MODE_TYPE_CAPABILITY_ENTRY itemField7;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY itemField8;

        public ON_OFF_TYPE_CAPABILITY_ENTRY additional_information_mode {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        public STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information_kind {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }

        public OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY additional_information_characters {
            get {
                return this.itemField2;
            }
            set {
                this.itemField2 = value;
            }
        }

        public STAMP_DATE_FORMAT_TYPE_CAPABILITY_ENTRY date_format {
            get {
                return this.itemField3;
            }
            set {
                this.itemField3 = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY start_page_number {
            get {
                return this.itemField4;
            }
            set {
                this.itemField4 = value;
            }
        }

        public STAMP_POSITION_TYPE_CAPABILITY_ENTRY stamp_position {
            get {
                return this.itemField5;
            }
            set {
                this.itemField5 = value;
            }
        }

        public FONT_SETTING_CAPABILITY_ENTRY font_setting {
            get {
                return this.itemField6;
            }
            set {
                this.itemField6 = value;
            }
        }

        public STAMP_ADDITIONAL_MODE_TYPE_CAPABILITY_ENTRY stamp_additional_mode {
            get {
                return this.itemField7;
            }
            set {
                this.itemField7 = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY start_page_number_of_digits {
            get {
                return this.itemField8;
            }
            set {
                this.itemField8 = value;
            }
        }
    }
}
