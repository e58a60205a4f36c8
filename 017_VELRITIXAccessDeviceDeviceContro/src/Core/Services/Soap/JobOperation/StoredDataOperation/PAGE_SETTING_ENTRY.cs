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
public class PAGE_SETTING_ENTRY
{
    private PAGE_NUMBER_STYLE_TYPE typeField;
    private bool typeFieldSpecified;
    private int first_pageField;
    private bool first_pageFieldSpecified;
    private int start_page_numberField;
    private bool start_page_numberFieldSpecified;
    private LAST_PAGE_MANUAL_MODE_TYPE last_pageField;
    private bool last_pageFieldSpecified;
    private int last_page_manual_settingField;
    private bool last_page_manual_settingFieldSpecified;
    private AUTO_MANUAL_TYPE denominatorField;
    private bool denominatorFieldSpecified;
    private int denominator_manual_settingField;
    private bool denominator_manual_settingFieldSpecified;
    private PAGE_NUMBER_POSITION_TYPE print_positionField;
    private bool print_positionFieldSpecified;
    private STAMP_FONT_SETTING_ENTRY font_settingField;

    public PAGE_NUMBER_STYLE_TYPE type
    {
        get
        {
            return this.typeField;
        }
        set
        {
            this.typeField = value;
        }
    }

    [XmlIgnore()]
    public bool typeSpecified
    {
        get
        {
            return this.typeFieldSpecified;
        }
        set
        {
            this.typeFieldSpecified = value;
        }
    }

    public int first_page
    {
        get
        {
            return this.first_pageField;
        }
        set
        {
            this.first_pageField = value;
        }
    }

    [XmlIgnore()]
    public bool first_pageSpecified
    {
        get
        {
            return this.first_pageFieldSpecified;
        }
        set
        {
            this.first_pageFieldSpecified = value;
        }
    }

    public int start_page_number
    {
        get
        {
            return this.start_page_numberField;
        }
        set
        {
            this.start_page_numberField = value;
        }
    }

    [XmlIgnore()]
    public bool start_page_numberSpecified
    {
        get
        {
            return this.start_page_numberFieldSpecified;
        }
        set
        {
            this.start_page_numberFieldSpecified = value;
        }
    }

    public LAST_PAGE_MANUAL_MODE_TYPE last_page
    {
        get
        {
            return this.last_pageField;
        }
        set
        {
            this.last_pageField = value;
        }
    }

    [XmlIgnore()]
    public bool last_pageSpecified
    {
        get
        {
            return this.last_pageFieldSpecified;
        }
        set
        {
            this.last_pageFieldSpecified = value;
        }
    }

    public int last_page_manual_setting
    {
        get
        {
            return this.last_page_manual_settingField;
        }
        set
        {
            this.last_page_manual_settingField = value;
        }
    }

    [XmlIgnore()]
    public bool last_page_manual_settingSpecified
    {
        get
        {
            return this.last_page_manual_settingFieldSpecified;
        }
        set
        {
            this.last_page_manual_settingFieldSpecified = value;
        }
    }

    public AUTO_MANUAL_TYPE denominator
    {
        get
        {
            return this.denominatorField;
        }
        set
        {
            this.denominatorField = value;
        }
    }

    [XmlIgnore()]
    public bool denominatorSpecified
    {
        get
        {
            return this.denominatorFieldSpecified;
        }
        set
        {
            this.denominatorFieldSpecified = value;
        }
    }

    public int denominator_manual_setting
    {
        get
        {
            return this.denominator_manual_settingField;
        }
        set
        {
            this.denominator_manual_settingField = value;
        }
    }

    [XmlIgnore()]
    public bool denominator_manual_settingSpecified
    {
        get
        {
            return this.denominator_manual_settingFieldSpecified;
        }
        set
        {
            this.denominator_manual_settingFieldSpecified = value;
        }
    }

    public PAGE_NUMBER_POSITION_TYPE print_position
    {
        get
        {
            return this.print_positionField;
        }
        set
        {
            this.print_positionField = value;
        }
    }

    [XmlIgnore()]
    public bool print_positionSpecified
    {
        get
        {
            return this.print_positionFieldSpecified;
        }
        set
        {
            this.print_positionFieldSpecified = value;
        }
    }

    public STAMP_FONT_SETTING_ENTRY font_setting
    {
        get
        {
            return this.font_settingField;
        }
        set
        {
            this.font_settingField = value;
        }
    }
}
