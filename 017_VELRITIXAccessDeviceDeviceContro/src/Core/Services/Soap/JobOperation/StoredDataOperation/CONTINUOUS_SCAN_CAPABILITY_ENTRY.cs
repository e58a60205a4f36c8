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
public class CONTINUOUS_SCAN_CAPABILITY_ENTRY
{
	private CONTINUOUS_SCAN_MODE_TYPE_CAPABILITY_ENTRY modeField;

	private BINDING_TYPE_CAPABILITY_ENTRY binding_orientationField;

	public CONTINUOUS_SCAN_MODE_TYPE_CAPABILITY_ENTRY mode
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

	public BINDING_TYPE_CAPABILITY_ENTRY binding_orientation
	{
		get
		{
			return binding_orientationField;
		}
		set
		{
			binding_orientationField = value;
		}
	}
}
