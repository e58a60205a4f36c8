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
public class AUTO_SCALE_PRIORITY_SETTING_CAPABILITY_ENTRY
{
	private ON_OFF_TYPE_CAPABILITY_ENTRY auto_scale_priorityField;

	public ON_OFF_TYPE_CAPABILITY_ENTRY auto_scale_priority
	{
		get
		{
			return this.auto_scale_priorityField;
		}
		set
		{
			this.auto_scale_priorityField = value;
		}
	}
}
