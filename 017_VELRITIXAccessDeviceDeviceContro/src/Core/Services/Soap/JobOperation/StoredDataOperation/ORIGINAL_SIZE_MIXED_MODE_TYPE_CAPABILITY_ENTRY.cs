using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

#pragma warning disable CS1591
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class ORIGINAL_SIZE_MIXED_MODE_TYPE_CAPABILITY_ENTRY
{
	private ORIGINAL_SIZE_MIXED_MODE_TYPE[] original_size_mixed_modeField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("original_size_mixed_mode")]
	public ORIGINAL_SIZE_MIXED_MODE_TYPE[] original_size_mixed_mode
	{
		get
		{
			return original_size_mixed_modeField;
		}
		set
		{
			original_size_mixed_modeField = value;
		}
	}

	public READ_WRITE_TYPE read_write
	{
		get
		{
			return read_writeField;
		}
		set
		{
			read_writeField = value;
		}
	}
}
