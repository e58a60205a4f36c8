using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("svcutil", "3.0.4506.2152")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SANITIZATION_SETTING_CAPABILITY_ENTRY
{
    private ON_OFF_TYPE_CAPABILITY_ENTRY reserve_modeField;

    private VARIABLE_TYPE_DATETIME_CAPABILITY_ENTRY date_time_settingField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY lock_modeField;

    private DATA_OVERWRITE_METHOD_TYPE_CAPABILITY_ENTRY data_overwrite_methodField;

    [XmlElement(Order = 0)]
    public ON_OFF_TYPE_CAPABILITY_ENTRY reserve_mode
    {
        get
        {
            return reserve_modeField;
        }
        set
        {
            reserve_modeField = value;
        }
    }

    [XmlElement(Order = 1)]
    public VARIABLE_TYPE_DATETIME_CAPABILITY_ENTRY date_time_setting
    {
        get
        {
            return date_time_settingField;
        }
        set
        {
            date_time_settingField = value;
        }
    }

    [XmlElement(Order = 2)]
    public ON_OFF_TYPE_CAPABILITY_ENTRY lock_mode
    {
        get
        {
            return lock_modeField;
        }
        set
        {
            lock_modeField = value;
        }
    }

    [XmlElement(Order = 3)]
    public DATA_OVERWRITE_METHOD_TYPE_CAPABILITY_ENTRY data_overwrite_method
    {
        get
        {
            return data_overwrite_methodField;
        }
        set
        {
            data_overwrite_methodField = value;
        }
    }
}
