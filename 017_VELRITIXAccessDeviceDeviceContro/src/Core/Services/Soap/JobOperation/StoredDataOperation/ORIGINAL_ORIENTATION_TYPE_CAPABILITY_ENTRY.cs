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
public class ORIGINAL_ORIENTATION_TYPE_CAPABILITY_ENTRY
{
	private ORIGINAL_ORIENTATION_TYPE[] original_orientationField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("original_orientation")]
	public ORIGINAL_ORIENTATION_TYPE[] original_orientation
	{
		get
		{
			return original_orientationField;
		}
		set
		{
			original_orientationField = value;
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
