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
public class MP_TRAY_FEED_BEHAVIOR_TYPE_CAPABILITY_ENTRY
{
    private MP_TRAY_FEED_BEHAVIOR_TYPE[] mpTrayFeedBehaviorField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("mp_tray_feed_behavior")]
    public MP_TRAY_FEED_BEHAVIOR_TYPE[] mp_tray_feed_behavior
    {
        get
        {
            return mpTrayFeedBehaviorField;
        }
        set
        {
            mpTrayFeedBehaviorField = value;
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
