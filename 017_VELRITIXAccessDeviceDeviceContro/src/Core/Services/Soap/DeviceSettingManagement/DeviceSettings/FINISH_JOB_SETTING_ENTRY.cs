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
public class FINISH_JOB_SETTING_ENTRY
{
    private ON_OFF_TYPE sortField;

    private bool sortFieldSpecified;

    private ON_OFF_TYPE offsetField;

    private bool offsetFieldSpecified;

    public ON_OFF_TYPE sort
    {
        get
        {
            return sortField;
        }
        set
        {
            sortField = value;
        }
    }

    [XmlIgnore]
    public bool sortSpecified
    {
        get
        {
            return sortFieldSpecified;
        }
        set
        {
            sortFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE offset
    {
        get
        {
            return offsetField;
        }
        set
        {
            offsetField = value;
        }
    }

    [XmlIgnore]
    public bool offsetSpecified
    {
        get
        {
            return offsetFieldSpecified;
        }
        set
        {
            offsetFieldSpecified = value;
        }
    }
}
