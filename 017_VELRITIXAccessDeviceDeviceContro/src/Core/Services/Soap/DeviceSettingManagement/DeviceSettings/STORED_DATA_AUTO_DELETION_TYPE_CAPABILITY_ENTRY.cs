using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("xsd", "4.0.30319.17929")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class STORED_DATA_AUTO_DELETION_TYPE_CAPABILITY_ENTRY
{
    private STORED_DATA_AUTO_DELETION_TYPE[] storedDataAutoDeletionField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("stored_data_auto_deletion")]
    public STORED_DATA_AUTO_DELETION_TYPE[] stored_data_auto_deletion
    {
        get
        {
            return storedDataAutoDeletionField;
        }
        set
        {
            storedDataAutoDeletionField = value;
        }
    }

    public READ_WRITE_TYPE read_write
    {
        get
        {
            return readWriteField;
        }
        set
        {
            readWriteField = value;
        }
    }
}
