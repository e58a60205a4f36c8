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
public class REMOTE_PANEL_SETTING_CAPABILITY_ENTRY
{
    private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;

    private REMOTE_PANEL_AUTHENTICATION_TYPE_CAPABILITY_ENTRY authentication_modeField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY authentication_passwordField;

    [XmlElement(Order = 0)]
    public ON_OFF_TYPE_CAPABILITY_ENTRY mode
    {
        get
        {
            return modeField;
        }
        set
        {
            modeField = value;
        }
    }

    [XmlElement(Order = 1)]
    public REMOTE_PANEL_AUTHENTICATION_TYPE_CAPABILITY_ENTRY authentication_mode
    {
        get
        {
            return authentication_modeField;
        }
        set
        {
            authentication_modeField = value;
        }
    }

    [XmlElement(Order = 2)]
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY authentication_password
    {
        get
        {
            return authentication_passwordField;
        }
        set
        {
            authentication_passwordField = value;
        }
    }
}
