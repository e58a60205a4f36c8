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
public class MARGIN_SETTING_ENTRY
{
    private ON_OFF_TYPE modeField;
    private bool modeFieldSpecified;
    private int width_left_rightField;
    private bool width_left_rightFieldSpecified;
    private int width_top_bottomField;
    private bool width_top_bottomFieldSpecified;
    private ON_OFF_TYPE back_face_modeField;
    private bool back_face_modeFieldSpecified;
    private int back_face_width_left_rightField;
    private bool back_face_width_left_rightFieldSpecified;
    private int back_face_width_top_bottomField;
    private bool back_face_width_top_bottomFieldSpecified;

    public ON_OFF_TYPE mode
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

    public int width_left_right
    {
        get
        {
            return this.width_left_rightField;
        }
        set
        {
            this.width_left_rightField = value;
        }
    }

    [XmlIgnore()]
    public bool width_left_rightSpecified
    {
        get
        {
            return this.width_left_rightFieldSpecified;
        }
        set
        {
            this.width_left_rightFieldSpecified = value;
        }
    }

    public int width_top_bottom
    {
        get
        {
            return this.width_top_bottomField;
        }
        set
        {
            this.width_top_bottomField = value;
        }
    }

    [XmlIgnore()]
    public bool width_top_bottomSpecified
    {
        get
        {
            return this.width_top_bottomFieldSpecified;
        }
        set
        {
            this.width_top_bottomFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE back_face_mode
    {
        get
        {
            return this.back_face_modeField;
        }
        set
        {
            this.back_face_modeField = value;
        }
    }

    [XmlIgnore()]
    public bool back_face_modeSpecified
    {
        get
        {
            return this.back_face_modeFieldSpecified;
        }
        set
        {
            this.back_face_modeFieldSpecified = value;
        }
    }

    public int back_face_width_left_right
    {
        get
        {
            return this.back_face_width_left_rightField;
        }
        set
        {
            this.back_face_width_left_rightField = value;
        }
    }

    [XmlIgnore()]
    public bool back_face_width_left_rightSpecified
    {
        get
        {
            return this.back_face_width_left_rightFieldSpecified;
        }
        set
        {
            this.back_face_width_left_rightFieldSpecified = value;
        }
    }

    public int back_face_width_top_bottom
    {
        get
        {
            return this.back_face_width_top_bottomField;
        }
        set
        {
            this.back_face_width_top_bottomField = value;
        }
    }

    [XmlIgnore()]
    public bool back_face_width_top_bottomSpecified
    {
        get
        {
            return this.back_face_width_top_bottomFieldSpecified;
        }
        set
        {
            this.back_face_width_top_bottomFieldSpecified = value;
        }
    }
}
