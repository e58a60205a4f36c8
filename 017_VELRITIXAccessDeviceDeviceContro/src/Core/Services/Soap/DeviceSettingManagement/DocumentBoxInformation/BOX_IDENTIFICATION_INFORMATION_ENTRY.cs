namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "")]
    public class BOX_IDENTIFICATION_INFORMATION_ENTRY
    {

        private BOX_TYPE typeField;

        private FILE_INDICATOR_ENTRY indicatorField;

        private string passwordField;

        public BOX_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        /// <summary>
        /// Number of the box.
        /// </summary>
        public int number { get; set; }

        public FILE_INDICATOR_ENTRY indicator {
            get {
                return this.indicatorField;
            }
            set {
                this.indicatorField = value;
            }
        }

        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
}
