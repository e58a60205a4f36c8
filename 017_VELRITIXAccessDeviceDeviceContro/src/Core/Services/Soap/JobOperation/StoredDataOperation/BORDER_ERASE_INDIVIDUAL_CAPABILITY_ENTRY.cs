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
public class BORDER_ERASE_INDIVIDUAL_CAPABILITY_ENTRY
{
	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY topField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY bottomField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY leftField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY rightField;

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY top
	{
		get
		{
			return topField;
		}
		set
		{
			topField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY bottom
	{
		get
		{
			return bottomField;
		}
		set
		{
			bottomField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY left
	{
		get
		{
			return leftField;
		}
		set
		{
			leftField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY right
	{
		get
		{
			return rightField;
		}
		set
		{
			rightField = value;
		}
	}
}
