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
public class SEND_JOB_SETTING_ENTRY
{
    private I_FAX_SEND_RESOLUTION_TYPE i_fax_send_resolutionField;

    private bool i_fax_send_resolutionFieldSpecified;

    private string e_mail_subjectField;

    private string i_fax_subjectField;

    private string e_mail_bodyField;

    private string i_fax_bodyField;

    private ON_OFF_TYPE secure_sendField;

    private bool secure_sendFieldSpecified;

    private EMAIL_ATTACHMENT_METHOD_TYPE email_attachment_methodField;

    private bool email_attachment_methodFieldSpecified;

    private ON_OFF_TYPE automatic_email_subject_settingField;

    private bool automatic_email_subject_settingFieldSpecified;

    private string filename_email_subjectField;

    public I_FAX_SEND_RESOLUTION_TYPE i_fax_send_resolution
    {
        get
        {
            return i_fax_send_resolutionField;
        }
        set
        {
            i_fax_send_resolutionField = value;
        }
    }

    [XmlIgnore]
    public bool i_fax_send_resolutionSpecified
    {
        get
        {
            return i_fax_send_resolutionFieldSpecified;
        }
        set
        {
            i_fax_send_resolutionFieldSpecified = value;
        }
    }

    public string e_mail_subject
    {
        get
        {
            return e_mail_subjectField;
        }
        set
        {
            e_mail_subjectField = value;
        }
    }

    public string i_fax_subject
    {
        get
        {
            return i_fax_subjectField;
        }
        set
        {
            i_fax_subjectField = value;
        }
    }

    public string e_mail_body
    {
        get
        {
            return e_mail_bodyField;
        }
        set
        {
            e_mail_bodyField = value;
        }
    }

    public string i_fax_body
    {
        get
        {
            return i_fax_bodyField;
        }
        set
        {
            i_fax_bodyField = value;
        }
    }

    public ON_OFF_TYPE secure_send
    {
        get
        {
            return secure_sendField;
        }
        set
        {
            secure_sendField = value;
        }
    }

    [XmlIgnore]
    public bool secure_sendSpecified
    {
        get
        {
            return secure_sendFieldSpecified;
        }
        set
        {
            secure_sendFieldSpecified = value;
        }
    }

    [XmlElement]
    public EMAIL_ATTACHMENT_METHOD_TYPE email_attachment_method
    {
        get
        {
            return email_attachment_methodField;
        }
        set
        {
            email_attachment_methodField = value;
        }
    }

    [XmlIgnore]
    public bool email_attachment_methodSpecified
    {
        get
        {
            return email_attachment_methodFieldSpecified;
        }
        set
        {
            email_attachment_methodFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE automatic_email_subject_setting
    {
        get
        {
            return automatic_email_subject_settingField;
        }
        set
        {
            automatic_email_subject_settingField = value;
        }
    }

    [XmlIgnore]
    public bool automatic_email_subject_settingSpecified
    {
        get
        {
            return automatic_email_subject_settingFieldSpecified;
        }
        set
        {
            automatic_email_subject_settingFieldSpecified = value;
        }
    }

    public string filename_email_subject
    {
        get
        {
            return filename_email_subjectField;
        }
        set
        {
            filename_email_subjectField = value;
        }
    }
}
