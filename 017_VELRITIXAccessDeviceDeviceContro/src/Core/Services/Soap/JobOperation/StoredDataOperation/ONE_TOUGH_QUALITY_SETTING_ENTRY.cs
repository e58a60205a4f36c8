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
public class ONE_TOUGH_QUALITY_SETTING_ENTRY
{
    private ONE_TOUGH_QUALITY_ADJUSTMENT_TYPE adjustmentField;
    private bool adjustmentFieldSpecified;
    private ONE_TOUGH_QUALITY_DETAIL_TYPE detailField;
    private bool detailFieldSpecified;

    public ONE_TOUGH_QUALITY_ADJUSTMENT_TYPE adjustment
    {
        get
        {
            return this.adjustmentField;
        }
        set
        {
            this.adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool adjustmentSpecified
    {
        get
        {
            return this.adjustmentFieldSpecified;
        }
        set
        {
            this.adjustmentFieldSpecified = value;
        }
    }

    public ONE_TOUGH_QUALITY_DETAIL_TYPE detail
    {
        get
        {
            return this.detailField;
        }
        set
        {
            this.detailField = value;
        }
    }

    [XmlIgnore()]
    public bool detailSpecified
    {
        get
        {
            return this.detailFieldSpecified;
        }
        set
        {
            this.detailFieldSpecified = value;
        }
    }
}
