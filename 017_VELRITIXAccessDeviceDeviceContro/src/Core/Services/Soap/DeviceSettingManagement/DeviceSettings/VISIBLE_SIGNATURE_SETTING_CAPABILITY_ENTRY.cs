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
public class VISIBLE_SIGNATURE_SETTING_CAPABILITY_ENTRY
{
    private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;

    private SIGNATURE_POSITION_TYPE_CAPABILITY_ENTRY signature_positionField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY custom_size_x_1_over_10_mmField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY custom_size_y_1_over_10_mmField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY signature_pageField;

    private SIGNATURE_METHOD_TYPE_CAPABILITY_ENTRY signature_methodField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY textField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY densiy_settingField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY signature_image_size_1_over_10_mmField;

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

    public SIGNATURE_POSITION_TYPE_CAPABILITY_ENTRY signature_position
    {
        get
        {
            return signature_positionField;
        }
        set
        {
            signature_positionField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY custom_size_x_1_over_10_mm
    {
        get
        {
            return custom_size_x_1_over_10_mmField;
        }
        set
        {
            custom_size_x_1_over_10_mmField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY custom_size_y_1_over_10_mm
    {
        get
        {
            return custom_size_y_1_over_10_mmField;
        }
        set
        {
            custom_size_y_1_over_10_mmField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY signature_page
    {
        get
        {
            return signature_pageField;
        }
        set
        {
            signature_pageField = value;
        }
    }

    public SIGNATURE_METHOD_TYPE_CAPABILITY_ENTRY signature_method
    {
        get
        {
            return signature_methodField;
        }
        set
        {
            signature_methodField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY text
    {
        get
        {
            return textField;
        }
        set
        {
            textField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY densiy_setting
    {
        get
        {
            return densiy_settingField;
        }
        set
        {
            densiy_settingField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY signature_image_size_1_over_10_mm
    {
        get
        {
            return signature_image_size_1_over_10_mmField;
        }
        set
        {
            signature_image_size_1_over_10_mmField = value;
        }
    }
}
