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
public class CASSETTE_GROUP_SETTING_CAPABILITY_ENTRY
{
	private CASSETTE_TYPE_CAPABILITY_ENTRY group_settingField;

	private int max_occurrenceField;

	public CASSETTE_TYPE_CAPABILITY_ENTRY group_setting
	{
		get
		{
			return this.group_settingField;
		}
		set
		{
			this.group_settingField = value;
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
