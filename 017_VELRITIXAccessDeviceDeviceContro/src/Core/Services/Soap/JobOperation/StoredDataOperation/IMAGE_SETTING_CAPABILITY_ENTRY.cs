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
public class IMAGE_SETTING_CAPABILITY_ENTRY
{
	private IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY scan_resolutionField;

	private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY exposure_levelField;

	private ORIGINAL_IMAGE_TYPE_CAPABILITY_ENTRY original_imageField;

	private ORIGINAL_IMAGE_DETAIL_TYPE_CAPABILITY_ENTRY original_image_detailField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY highlighterField;

	public IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY scan_resolution
	{
		get
		{
			return scan_resolutionField;
		}
		set
		{
			scan_resolutionField = value;
		}
	}

	public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY exposure_level
	{
		get
		{
			return exposure_levelField;
		}
		set
		{
			exposure_levelField = value;
		}
	}

	public ORIGINAL_IMAGE_TYPE_CAPABILITY_ENTRY original_image
	{
		get
		{
			return original_imageField;
		}
		set
		{
			original_imageField = value;
		}
	}

	public ORIGINAL_IMAGE_DETAIL_TYPE_CAPABILITY_ENTRY original_image_detail
	{
		get
		{
			return original_image_detailField;
		}
		set
		{
			original_image_detailField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY highlighter
	{
		get
		{
			return highlighterField;
		}
		set
		{
			highlighterField = value;
		}
	}
}
