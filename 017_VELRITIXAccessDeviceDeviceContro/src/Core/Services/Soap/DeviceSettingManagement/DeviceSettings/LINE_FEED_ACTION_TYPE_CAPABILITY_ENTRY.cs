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
public class LINE_FEED_ACTION_TYPE_CAPABILITY_ENTRY
{
    private LINE_FEED_ACTION_TYPE[] lineFeedActionField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("line_feed_action")]
    public LINE_FEED_ACTION_TYPE[] line_feed_action
    {
        get
        {
            return lineFeedActionField;
        }
        set
        {
            lineFeedActionField = value;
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
