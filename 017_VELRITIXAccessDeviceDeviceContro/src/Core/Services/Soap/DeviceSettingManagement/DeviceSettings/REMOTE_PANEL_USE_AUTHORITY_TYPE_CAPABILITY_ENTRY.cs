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
public class REMOTE_PANEL_USE_AUTHORITY_TYPE_CAPABILITY_ENTRY
{
    private string[] remote_panel_use_authorityField;

    private string read_writeField;

    [XmlElement("remote_panel_use_authority", Order = 0)]
    public string[] remote_panel_use_authority
    {
        get
        {
            return remote_panel_use_authorityField;
        }
        set
        {
            remote_panel_use_authorityField = value;
        }
    }

    [XmlElement(Order = 1)]
    public string read_write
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
