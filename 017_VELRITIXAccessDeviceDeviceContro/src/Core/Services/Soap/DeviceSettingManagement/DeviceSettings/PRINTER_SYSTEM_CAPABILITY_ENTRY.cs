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
public class PRINTER_SYSTEM_CAPABILITY_ENTRY
{
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY formFeedTimeoutField;

    private PRINT_AREA_ADJUSTMENT_CAPABILITY_ENTRY printAreaAdjustmentField;

    private JOB_RETENTION_BOX_CAPABILITY_ENTRY jobRetentionBoxField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY prescribeResetSettingField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY bannerPrintCheckDisplaySettingField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY remotePrintRestrictionField;

    private APL_FILTER_CAPABILITY_ENTRY aplFilterField;

    private APL_FILTER_CONVERSION_STRING_CAPABILITY_ENTRY aplFilterConversionStringField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY directPrintFromWebField;

    private IPP_PIN_PRINT_SETTING_CAPABILITY_ENTRY ippPinPrintSettingField;

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY form_feed_timeout
    {
        get
        {
            return formFeedTimeoutField;
        }
        set
        {
            formFeedTimeoutField = value;
        }
    }

    public PRINT_AREA_ADJUSTMENT_CAPABILITY_ENTRY print_area_adjustment
    {
        get
        {
            return printAreaAdjustmentField;
        }
        set
        {
            printAreaAdjustmentField = value;
        }
    }

    public JOB_RETENTION_BOX_CAPABILITY_ENTRY job_retention_box
    {
        get
        {
            return jobRetentionBoxField;
        }
        set
        {
            jobRetentionBoxField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY prescribe_reset_setting
    {
        get
        {
            return prescribeResetSettingField;
        }
        set
        {
            prescribeResetSettingField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY banner_print_check_display_setting
    {
        get
        {
            return bannerPrintCheckDisplaySettingField;
        }
        set
        {
            bannerPrintCheckDisplaySettingField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY remote_print_restriction
    {
        get
        {
            return remotePrintRestrictionField;
        }
        set
        {
            remotePrintRestrictionField = value;
        }
    }

    public APL_FILTER_CAPABILITY_ENTRY apl_filter
    {
        get
        {
            return aplFilterField;
        }
        set
        {
            aplFilterField = value;
        }
    }

    public APL_FILTER_CONVERSION_STRING_CAPABILITY_ENTRY apl_filter_conversion_string
    {
        get
        {
            return aplFilterConversionStringField;
        }
        set
        {
            aplFilterConversionStringField = value;
        }
    }

    [XmlElement]
    public ON_OFF_TYPE_CAPABILITY_ENTRY direct_print_from_web
    {
        get
        {
            return directPrintFromWebField;
        }
        set
        {
            directPrintFromWebField = value;
        }
    }

    public IPP_PIN_PRINT_SETTING_CAPABILITY_ENTRY ipp_pin_print_setting
    {
        get
        {
            return ippPinPrintSettingField;
        }
        set
        {
            ippPinPrintSettingField = value;
        }
    }
}
