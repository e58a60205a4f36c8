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
public class FINISHING_PROCESS_SETTING_ENTRY
{
    private ON_OFF_TYPE collateField;
    private bool collateFieldSpecified;
    private OFFSET_TYPE offsetField;
    private bool offsetFieldSpecified;
    private STAPLE_POSITION_TYPE stapleField;
    private bool stapleFieldSpecified;
    private PUNCH_MODE_TYPE punchField;
    private bool punchFieldSpecified;
    private PUNCH_POSITION_TYPE punch_positionField;
    private bool punch_positionFieldSpecified;
    private FOLD_TYPE foldField;
    private bool foldFieldSpecified;
    private THREE_FOLD_SETTING_ENTRY three_fold_settingField;

    public ON_OFF_TYPE collate
    {
        get
        {
            return this.collateField;
        }
        set
        {
            this.collateField = value;
        }
    }

    [XmlIgnore()]
    public bool collateSpecified
    {
        get
        {
            return this.collateFieldSpecified;
        }
        set
        {
            this.collateFieldSpecified = value;
        }
    }

    public OFFSET_TYPE offset
    {
        get
        {
            return this.offsetField;
        }
        set
        {
            this.offsetField = value;
        }
    }

    [XmlIgnore()]
    public bool offsetSpecified
    {
        get
        {
            return this.offsetFieldSpecified;
        }
        set
        {
            this.offsetFieldSpecified = value;
        }
    }

    public STAPLE_POSITION_TYPE staple
    {
        get
        {
            return this.stapleField;
        }
        set
        {
            this.stapleField = value;
        }
    }

    [XmlIgnore()]
    public bool stapleSpecified
    {
        get
        {
            return this.stapleFieldSpecified;
        }
        set
        {
            this.stapleFieldSpecified = value;
        }
    }

    public PUNCH_MODE_TYPE punch
    {
        get
        {
            return this.punchField;
        }
        set
        {
            this.punchField = value;
        }
    }

    [XmlIgnore()]
    public bool punchSpecified
    {
        get
        {
            return this.punchFieldSpecified;
        }
        set
        {
            this.punchFieldSpecified = value;
        }
    }

    public PUNCH_POSITION_TYPE punch_position
    {
        get
        {
            return this.punch_positionField;
        }
        set
        {
            this.punch_positionField = value;
        }
    }

    [XmlIgnore()]
    public bool punch_positionSpecified
    {
        get
        {
            return this.punch_positionFieldSpecified;
        }
        set
        {
            this.punch_positionFieldSpecified = value;
        }
    }

    public FOLD_TYPE fold
    {
        get
        {
            return this.foldField;
        }
        set
        {
            this.foldField = value;
        }
    }

    [XmlIgnore()]
    public bool foldSpecified
    {
        get
        {
            return this.foldFieldSpecified;
        }
        set
        {
            this.foldFieldSpecified = value;
        }
    }

    public THREE_FOLD_SETTING_ENTRY three_fold_setting
    {
        get
        {
            return this.three_fold_settingField;
        }
        set
        {
            this.three_fold_settingField = value;
        }
    }
}
