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
public class FEEDER_SELECTION_MODE_TYPE_CAPABILITY_ENTRY
{
    private FEEDER_SELECTION_MODE_TYPE[] feederSelectionModeField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("feeder_selection_mode")]
    public FEEDER_SELECTION_MODE_TYPE[] feeder_selection_mode
    {
        get
        {
            return feederSelectionModeField;
        }
        set
        {
            feederSelectionModeField = value;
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
