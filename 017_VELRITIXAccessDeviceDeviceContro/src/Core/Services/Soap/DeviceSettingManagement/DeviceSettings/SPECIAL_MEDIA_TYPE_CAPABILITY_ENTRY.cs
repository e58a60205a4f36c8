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
public class SPECIAL_MEDIA_TYPE_CAPABILITY_ENTRY
{
	private SPECIAL_MEDIA_TYPE[] special_mediaField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("special_media")]
	public SPECIAL_MEDIA_TYPE[] special_media
	{
		get
		{
			return this.special_mediaField;
		}
		set
		{
			this.special_mediaField = value;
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
