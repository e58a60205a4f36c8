using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
public class USE_FILE_SETTING_FOR_PRINT_ENTRY
{
    private USE_FILE_SETTING_MODE_TYPE modeField;
    private bool modeFieldSpecified;
    private USE_FILE_SETTING_FOR_PRINT_EACH_FUNCTION_ENTRY each_function_settingField;

    public USE_FILE_SETTING_MODE_TYPE mode
    {
        get
        {
            return this.modeField;
        }
        set
        {
            this.modeField = value;
        }
    }

    [XmlIgnore()]
    public bool modeSpecified
    {
        get
        {
            return this.modeFieldSpecified;
        }
        set
        {
            this.modeFieldSpecified = value;
        }
    }

    public USE_FILE_SETTING_FOR_PRINT_EACH_FUNCTION_ENTRY each_function_setting
    {
        get
        {
            return this.each_function_settingField;
        }
        set
        {
            this.each_function_settingField = value;
        }
    }
}
