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
public class SEND_DEFAULT_SCREEN_TYPE_CAPABILITY_ENTRY
{
	private SEND_DEFAULT_SCREEN_TYPE[] send_default_screenField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("send_default_screen")]
	public SEND_DEFAULT_SCREEN_TYPE[] send_default_screen
	{
		get
		{
			return this.send_default_screenField;
		}
		set
		{
			this.send_default_screenField = value;
		}
	}

	public READ_WRITE_TYPE read_write
	{
		get
		{
			return this.read_writeField;
		}
		set
		{
			this.read_writeField = value;
		}
	}
}
