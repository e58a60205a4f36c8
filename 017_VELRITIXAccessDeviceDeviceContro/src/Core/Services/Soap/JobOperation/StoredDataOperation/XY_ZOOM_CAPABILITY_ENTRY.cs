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
public class XY_ZOOM_CAPABILITY_ENTRY
{
	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY x_zoomField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY y_zoomField;

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY x_zoom
	{
		get
		{
			return x_zoomField;
		}
		set
		{
			x_zoomField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY y_zoom
	{
		get
		{
			return y_zoomField;
		}
		set
		{
			y_zoomField = value;
		}
	}
}
