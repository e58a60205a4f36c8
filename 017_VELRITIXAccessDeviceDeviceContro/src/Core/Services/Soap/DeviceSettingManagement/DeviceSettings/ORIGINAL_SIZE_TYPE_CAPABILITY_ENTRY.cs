using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY
    {
        private ORIGINAL_SIZE_TYPE[] original_sizeField;

        private READ_WRITE_TYPE read_writeField;

        [XmlElement("original_size")]
        public ORIGINAL_SIZE_TYPE[] original_size
        {
            get
            {
                return original_sizeField;
            }
            set
            {
                original_sizeField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return read_writeField;
            }
            set
            {
                read_writeField = value;
            }
        }
    }
}
