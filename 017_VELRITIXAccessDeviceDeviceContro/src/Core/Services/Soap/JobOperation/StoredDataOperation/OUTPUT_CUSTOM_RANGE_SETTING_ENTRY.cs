namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OUTPUT_CUSTOM_RANGE_SETTING_ENTRY
    {

        private ON_OFF_TYPE output_settingField;

        private int[] output_custom_rangeField;

        /// <remarks/>
        public ON_OFF_TYPE output_setting {
            get {
                return this.output_settingField;
            }
            set {
                this.output_settingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("output_custom_range")]
        public int[] output_custom_range {
            get {
                return this.output_custom_rangeField;
            }
            set {
                this.output_custom_rangeField = value;
            }
        }
    }
}
