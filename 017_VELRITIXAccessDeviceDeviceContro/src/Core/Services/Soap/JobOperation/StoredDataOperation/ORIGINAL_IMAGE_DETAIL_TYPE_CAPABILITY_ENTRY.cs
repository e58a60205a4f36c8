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
public class ORIGINAL_IMAGE_DETAIL_TYPE_CAPABILITY_ENTRY
{
	private ORIGINAL_IMAGE_DETAIL_TYPE[] original_image_detailField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("original_image_detail")]
	public ORIGINAL_IMAGE_DETAIL_TYPE[] original_image_detail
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
