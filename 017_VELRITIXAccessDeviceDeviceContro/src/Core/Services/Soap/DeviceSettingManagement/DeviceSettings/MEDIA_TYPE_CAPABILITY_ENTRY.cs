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
public class MEDIA_TYPE_CAPABILITY_ENTRY
{
	private MEDIA_TYPE[] mediaField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("media")]
	public MEDIA_TYPE[] media
	{
		get
		{
			return this.mediaField;
		}
		set
		{
			this.mediaField = value;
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
