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
public class JOB_SETTING_CAPABILITY_ENTRY
{
    private JOB_NAME_SETTING_CAPABILITY_ENTRY job_name_setting_entryField;

    private SCAN_JOB_SETTING_CAPABILITY_ENTRY scan_setting_entryField;

    private PRINT_JOB_SETTING_CAPABILITY_ENTRY print_setting_entryField;

    private FILE_JOB_SETTING_CAPABILITY_ENTRY file_setting_entryField;

    private COPY_JOB_SETTING_CAPABILITY_ENTRY copy_setting_entryField;

    private FINISH_JOB_SETTING_CAPABILITY_ENTRY finish_setting_entryField;

    private SEND_JOB_SETTING_CAPABILITY_ENTRY send_setting_entryField;

    private SEND_JOB_ENCRYPTION_CAPABILITY_ENTRY send_encryption_entryField;

    public JOB_NAME_SETTING_CAPABILITY_ENTRY job_name_setting_entry
    {
        get
        {
            return job_name_setting_entryField;
        }
        set
        {
            job_name_setting_entryField = value;
        }
    }

    public SCAN_JOB_SETTING_CAPABILITY_ENTRY scan_setting_entry
    {
        get
        {
            return scan_setting_entryField;
        }
        set
        {
            scan_setting_entryField = value;
        }
    }

    public PRINT_JOB_SETTING_CAPABILITY_ENTRY print_setting_entry
    {
        get
        {
            return print_setting_entryField;
        }
        set
        {
            print_setting_entryField = value;
        }
    }

    public FILE_JOB_SETTING_CAPABILITY_ENTRY file_setting_entry
    {
        get
        {
            return file_setting_entryField;
        }
        set
        {
            file_setting_entryField = value;
        }
    }

    public COPY_JOB_SETTING_CAPABILITY_ENTRY copy_setting_entry
    {
        get
        {
            return copy_setting_entryField;
        }
        set
        {
            copy_setting_entryField = value;
        }
    }

    public FINISH_JOB_SETTING_CAPABILITY_ENTRY finish_setting_entry
    {
        get
        {
            return finish_setting_entryField;
        }
        set
        {
            finish_setting_entryField = value;
        }
    }

    public SEND_JOB_SETTING_CAPABILITY_ENTRY send_setting_entry
    {
        get
        {
            return send_setting_entryField;
        }
        set
        {
            send_setting_entryField = value;
        }
    }

    public SEND_JOB_ENCRYPTION_CAPABILITY_ENTRY send_encryption_entry
    {
        get
        {
            return send_encryption_entryField;
        }
        set
        {
            send_encryption_entryField = value;
        }
    }
}
