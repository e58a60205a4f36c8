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
public class BORDER_ERASE_CAPABILITY_ENTRY
{
	private BORDER_ERASE_MODE_TYPE_CAPABILITY_ENTRY modeField;

	private BORDER_ERASE_SIZE_CAPABILITY_ENTRY erase_sizeField;

	public BORDER_ERASE_MODE_TYPE_CAPABILITY_ENTRY mode
	{
		get
		{
			return modeField;
		}
		set
		{
			modeField = value;
		}
	}

	public BORDER_ERASE_SIZE_CAPABILITY_ENTRY erase_size
	{
		get
		{
			return erase_sizeField;
		}
		set
		{
			erase_sizeField = value;
		}
	}
}
