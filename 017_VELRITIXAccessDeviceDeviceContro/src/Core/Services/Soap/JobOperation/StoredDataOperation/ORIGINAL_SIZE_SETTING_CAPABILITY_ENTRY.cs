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
public class ORIGINAL_SIZE_SETTING_CAPABILITY_ENTRY
{
	private ORIGINAL_SIZE_MODE_TYPE_CAPABILITY_ENTRY original_size_modeField;

	private ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY original_sizeField;

	private CUSTOM_SIZE_CAPABILITY_ENTRY original_custom_sizeField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY long_originalField;

	private ORIGINAL_ORIENTATION_TYPE_CAPABILITY_ENTRY original_orientationField;

	private ORIGINAL_SIZE_MIXED_CAPABILITY_ENTRY original_size_mixedField;

	public ORIGINAL_SIZE_MODE_TYPE_CAPABILITY_ENTRY original_size_mode
	{
		get
		{
			return original_size_modeField;
		}
		set
		{
			original_size_modeField = value;
		}
	}

	public ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY original_size
	{
		get
		{
			return original_sizeField;
		}
		set
		{
			original_sizeField = value;
		}
	}

	public CUSTOM_SIZE_CAPABILITY_ENTRY original_custom_size
	{
		get
		{
			return original_custom_sizeField;
		}
		set
		{
			original_custom_sizeField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY long_original
	{
		get
		{
			return long_originalField;
		}
		set
		{
			long_originalField = value;
		}
	}

	public ORIGINAL_ORIENTATION_TYPE_CAPABILITY_ENTRY original_orientation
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

	public ORIGINAL_SIZE_MIXED_CAPABILITY_ENTRY original_size_mixed
	{
		get
		{
			return original_size_mixedField;
		}
		set
		{
			original_size_mixedField = value;
		}
	}
}
