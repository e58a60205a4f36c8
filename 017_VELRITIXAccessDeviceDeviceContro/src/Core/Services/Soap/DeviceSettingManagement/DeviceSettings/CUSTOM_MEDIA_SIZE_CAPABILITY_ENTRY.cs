using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class CUSTOM_MEDIA_SIZE_CAPABILITY_ENTRY
{
	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY widthField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY heightField;

	private int max_occurrenceField;

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY width
	{
		get
		{
			return this.widthField;
		}
		set
		{
			this.widthField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY height
	{
		get
		{
			return this.heightField;
		}
		set
		{
			this.heightField = value;
		}
	}

	public int max_occurrence
	{
		get
		{
			return this.max_occurrenceField;
		}
		set
		{
			this.max_occurrenceField = value;
		}
	}
}
