using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class DIGITAL_SIGNATURE_JOB_SETTING_ENTRY
{
    private VISIBLE_SIGNATURE_SETTING_ENTRY visible_signature_settingField;

    public VISIBLE_SIGNATURE_SETTING_ENTRY visible_signature_setting
    {
        get
        {
            return visible_signature_settingField;
        }
        set
        {
            visible_signature_settingField = value;
        }
    }
}
