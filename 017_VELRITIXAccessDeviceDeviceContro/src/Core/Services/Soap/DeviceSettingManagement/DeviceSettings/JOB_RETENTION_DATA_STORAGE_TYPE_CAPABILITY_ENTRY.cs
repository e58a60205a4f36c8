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
public class JOB_RETENTION_DATA_STORAGE_TYPE_CAPABILITY_ENTRY
{
    private JOB_RETENTION_DATA_STORAGE_TYPE[] jobRetentionDataStorageField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("job_retention_data_storage")]
    public JOB_RETENTION_DATA_STORAGE_TYPE[] job_retention_data_storage
    {
        get
        {
            return jobRetentionDataStorageField;
        }
        set
        {
            jobRetentionDataStorageField = value;
        }
    }

    public READ_WRITE_TYPE read_write
    {
        get
        {
            return readWriteField;
        }
        set
        {
            readWriteField = value;
        }
    }
}
