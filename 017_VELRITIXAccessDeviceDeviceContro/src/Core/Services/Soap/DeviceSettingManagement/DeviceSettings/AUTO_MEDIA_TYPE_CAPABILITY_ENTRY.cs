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
public class AUTO_MEDIA_TYPE_CAPABILITY_ENTRY
{
	private MEDIA_TYPE_CAPABILITY_ENTRY full_color_auto_media_typeField;

	private MEDIA_TYPE_CAPABILITY_ENTRY monochrome_auto_media_typeField;

	public MEDIA_TYPE_CAPABILITY_ENTRY full_color_auto_media_type
	{
		get
		{
			return this.full_color_auto_media_typeField;
		}
		set
		{
			this.full_color_auto_media_typeField = value;
		}
	}

	public MEDIA_TYPE_CAPABILITY_ENTRY monochrome_auto_media_type
	{
		get
		{
			return this.monochrome_auto_media_typeField;
		}
		set
		{
			this.monochrome_auto_media_typeField = value;
		}
	}
}
