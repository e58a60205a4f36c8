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
public class CUSTOM_SIZE_CAPABILITY_ENTRY
{
	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY lengthField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY widthField;

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY length
	{
		get
		{
			return lengthField;
		}
		set
		{
			lengthField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY width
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
}
