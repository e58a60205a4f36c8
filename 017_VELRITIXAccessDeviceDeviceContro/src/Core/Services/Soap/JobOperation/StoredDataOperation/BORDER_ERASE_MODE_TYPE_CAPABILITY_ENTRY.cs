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
public class BORDER_ERASE_MODE_TYPE_CAPABILITY_ENTRY
{
	private BORDER_ERASE_MODE_TYPE[] border_erase_modeField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("border_erase_mode")]
	public BORDER_ERASE_MODE_TYPE[] border_erase_mode
	{
		get
		{
			return border_erase_modeField;
		}
		set
		{
			border_erase_modeField = value;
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
