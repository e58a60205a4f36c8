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
public class BORDER_ERASE_SIZE_CAPABILITY_ENTRY
{
	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY sheetField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY bookField;

	private BORDER_ERASE_INDIVIDUAL_CAPABILITY_ENTRY individualField;

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY sheet
	{
		get
		{
			return sheetField;
		}
		set
		{
			sheetField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY book
	{
		get
		{
			return bookField;
		}
		set
		{
			bookField = value;
		}
	}

	public BORDER_ERASE_INDIVIDUAL_CAPABILITY_ENTRY individual
	{
		get
		{
			return individualField;
		}
		set
		{
			individualField = value;
		}
	}
}
