using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[GeneratedCode("wsdl", "4.0.30319.17929")]
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class CASSETTE_PAPER_SETTING_CONFIRMATION_CAPABILITY_ENTRY
{
	private CASSETTE_TYPE_CAPABILITY_ENTRY cassette_typeField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY setting_confirmationField;

	private int max_occurrenceField;

	public CASSETTE_TYPE_CAPABILITY_ENTRY cassette_type
	{
		get
		{
			return this.cassette_typeField;
		}
		set
		{
			this.cassette_typeField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY setting_confirmation
	{
		get
		{
			return this.setting_confirmationField;
		}
		set
		{
			this.setting_confirmationField = value;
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
