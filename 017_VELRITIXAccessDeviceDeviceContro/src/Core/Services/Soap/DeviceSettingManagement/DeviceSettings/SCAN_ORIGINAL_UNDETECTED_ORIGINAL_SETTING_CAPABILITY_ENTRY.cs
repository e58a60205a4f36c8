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
public class SCAN_ORIGINAL_UNDETECTED_ORIGINAL_SETTING_CAPABILITY_ENTRY
{
	private ON_OFF_TYPE_CAPABILITY_ENTRY size_confirmationField;

	private ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY sizeField;

	public ON_OFF_TYPE_CAPABILITY_ENTRY size_confirmation
	{
		get
		{
			return this.size_confirmationField;
		}
		set
		{
			this.size_confirmationField = value;
		}
	}

	public ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY size
	{
		get
		{
			return this.sizeField;
		}
		set
		{
			this.sizeField = value;
		}
	}
}
