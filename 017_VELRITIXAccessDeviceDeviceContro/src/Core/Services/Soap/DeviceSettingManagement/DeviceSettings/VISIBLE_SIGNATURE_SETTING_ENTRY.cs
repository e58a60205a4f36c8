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
public class VISIBLE_SIGNATURE_SETTING_ENTRY
{
    private ON_OFF_TYPE modeField;

    private bool modeFieldSpecified;

    private SIGNATURE_POSITION_TYPE signature_positionField;

    private bool signature_positionFieldSpecified;

    private int custom_size_x_1_over_10_mmField;

    private bool custom_size_x_1_over_10_mmFieldSpecified;

    private int custom_size_y_1_over_10_mmField;

    private bool custom_size_y_1_over_10_mmFieldSpecified;

    private int signature_pageField;

    private bool signature_pageFieldSpecified;

    private SIGNATURE_METHOD_TYPE signature_methodField;

    private bool signature_methodFieldSpecified;

    private ON_OFF_TYPE textField;

    private bool textFieldSpecified;

    private int densiy_settingField;

    private bool densiy_settingFieldSpecified;

    private int signature_image_size_1_over_10_mmField;

    private bool signature_image_size_1_over_10_mmFieldSpecified;

    public ON_OFF_TYPE mode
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

    [XmlIgnore]
    public bool modeSpecified
    {
        get
        {
            return modeFieldSpecified;
        }
        set
        {
            modeFieldSpecified = value;
        }
    }

    public SIGNATURE_POSITION_TYPE signature_position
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

    [XmlIgnore]
    public bool signature_positionSpecified
    {
        get
        {
            return signature_positionFieldSpecified;
        }
        set
        {
            signature_positionFieldSpecified = value;
        }
    }

    public int custom_size_x_1_over_10_mm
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

    [XmlIgnore]
    public bool custom_size_x_1_over_10_mmSpecified
    {
        get
        {
            return custom_size_x_1_over_10_mmFieldSpecified;
        }
        set
        {
            custom_size_x_1_over_10_mmFieldSpecified = value;
        }
    }

    public int custom_size_y_1_over_10_mm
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

    [XmlIgnore]
    public bool custom_size_y_1_over_10_mmSpecified
    {
        get
        {
            return custom_size_y_1_over_10_mmFieldSpecified;
        }
        set
        {
            custom_size_y_1_over_10_mmFieldSpecified = value;
        }
    }

    public int signature_page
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

    [XmlIgnore]
    public bool signature_pageSpecified
    {
        get
        {
            return signature_pageFieldSpecified;
        }
        set
        {
            signature_pageFieldSpecified = value;
        }
    }

    public SIGNATURE_METHOD_TYPE signature_method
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

    [XmlIgnore]
    public bool signature_methodSpecified
    {
        get
        {
            return signature_methodFieldSpecified;
        }
        set
        {
            signature_methodFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE text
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

    [XmlIgnore]
    public bool textSpecified
    {
        get
        {
            return textFieldSpecified;
        }
        set
        {
            textFieldSpecified = value;
        }
    }

    public int densiy_setting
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

    [XmlIgnore]
    public bool densiy_settingSpecified
    {
        get
        {
            return densiy_settingFieldSpecified;
        }
        set
        {
            densiy_settingFieldSpecified = value;
        }
    }

    public int signature_image_size_1_over_10_mm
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

    [XmlIgnore]
    public bool signature_image_size_1_over_10_mmSpecified
    {
        get
        {
            return signature_image_size_1_over_10_mmFieldSpecified;
        }
        set
        {
            signature_image_size_1_over_10_mmFieldSpecified = value;
        }
    }
}
