namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class OUTPUT_FACE_TYPE_CAPABILITY_ENTRY
    {

        private OUTPUT_FACE_TYPE[] output_faceField;

        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("output_face")]
        public OUTPUT_FACE_TYPE[] output_face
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

        /// <remarks/>
        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.read_writeField;
            }
            set
            {
                this.read_writeField = value;
            }
        }
    }
}
