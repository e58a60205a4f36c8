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
public class REMOTE_MAINTENANCE_MANAGER_SETTING_CAPABILITY_ENTRY
{
    private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY serverAddressField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY accessCodeField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY userNameField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY descriptionField;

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
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_address
    {
        get
        {
            return serverAddressField;
        }
        set
        {
            serverAddressField = value;
        }
    }

    [XmlElement(Order = 2)]
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY access_code
    {
        get
        {
            return accessCodeField;
        }
        set
        {
            accessCodeField = value;
        }
    }

    [XmlElement(Order = 3)]
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_name
    {
        get
        {
            return userNameField;
        }
        set
        {
            userNameField = value;
        }
    }

    [XmlElement(Order = 4)]
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password
    {
        get
        {
            return passwordField;
        }
        set
        {
            passwordField = value;
        }
    }

    [XmlElement(Order = 5)]
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY description
    {
        get
        {
            return descriptionField;
        }
        set
        {
            descriptionField = value;
        }
    }
}
