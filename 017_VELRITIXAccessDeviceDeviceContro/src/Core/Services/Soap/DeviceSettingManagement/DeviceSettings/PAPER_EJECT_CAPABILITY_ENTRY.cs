namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class PAPER_EJECT_CAPABILITY_ENTRY
    {

        private OUTPUT_BIN_TYPE_CAPABILITY_ENTRY output_binField;

        private OUTPUT_FACE_TYPE_CAPABILITY_ENTRY output_faceField;

        /// <remarks/>
        public OUTPUT_BIN_TYPE_CAPABILITY_ENTRY output_bin
        {
            get
            {
                return this.output_binField;
            }
            set
            {
                this.output_binField = value;
            }
        }

        /// <remarks/>
        public OUTPUT_FACE_TYPE_CAPABILITY_ENTRY output_face
        {
            get
            {
                return this.output_faceField;
            }
            set
            {
                this.output_faceField = value;
            }
        }
    }
}
