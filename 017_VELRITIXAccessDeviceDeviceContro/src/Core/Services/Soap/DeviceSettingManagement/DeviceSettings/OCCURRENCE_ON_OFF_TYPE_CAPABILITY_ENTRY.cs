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
public class OCCURRENCE_ON_OFF_TYPE_CAPABILITY_ENTRY
{
	private ON_OFF_TYPE_CAPABILITY_ENTRY on_off_capabilityField;

	private int max_occurrenceField;

	public ON_OFF_TYPE_CAPABILITY_ENTRY on_off_capability
	{
		get
		{
			return this.on_off_capabilityField;
		}
		set
		{
			this.on_off_capabilityField = value;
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
