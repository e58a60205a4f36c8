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
public class JOB_RETENTION_BOX_CAPABILITY_ENTRY
{
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY maxQuickCopyJobField;

    private STORED_DATA_AUTO_DELETION_TYPE_CAPABILITY_ENTRY storedDataAutoDeletionField;

    private JOB_RETENTION_DATA_STORAGE_TYPE_CAPABILITY_ENTRY storedDataDestinationField;

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY max_quick_copy_job
    {
        get
        {
            return maxQuickCopyJobField;
        }
        set
        {
            maxQuickCopyJobField = value;
        }
    }

    public STORED_DATA_AUTO_DELETION_TYPE_CAPABILITY_ENTRY stored_data_auto_deletion
    {
        get
        {
            return storedDataAutoDeletionField;
        }
        set
        {
            storedDataAutoDeletionField = value;
        }
    }

    public JOB_RETENTION_DATA_STORAGE_TYPE_CAPABILITY_ENTRY stored_data_destination
    {
        get
        {
            return storedDataDestinationField;
        }
        set
        {
            storedDataDestinationField = value;
        }
    }
}
