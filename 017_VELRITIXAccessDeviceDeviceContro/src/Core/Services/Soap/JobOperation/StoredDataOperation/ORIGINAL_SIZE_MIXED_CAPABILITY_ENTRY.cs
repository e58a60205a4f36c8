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
public class ORIGINAL_SIZE_MIXED_CAPABILITY_ENTRY
{
	private ORIGINAL_SIZE_MIXED_MODE_TYPE_CAPABILITY_ENTRY modeField;

	private ORIGINAL_SIZE_MIXED_WIDTH_TYPE_CAPABILITY_ENTRY widthField;

	private PAPER_DIRECTION_TYPE_CAPABILITY_ENTRY top_page_directionField;

	public ORIGINAL_SIZE_MIXED_MODE_TYPE_CAPABILITY_ENTRY mode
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

	public ORIGINAL_SIZE_MIXED_WIDTH_TYPE_CAPABILITY_ENTRY width
	{
		get
		{
			return widthField;
		}
		set
		{
			widthField = value;
		}
	}

	public PAPER_DIRECTION_TYPE_CAPABILITY_ENTRY top_page_direction
	{
		get
		{
			return top_page_directionField;
		}
		set
		{
			top_page_directionField = value;
		}
	}
}
