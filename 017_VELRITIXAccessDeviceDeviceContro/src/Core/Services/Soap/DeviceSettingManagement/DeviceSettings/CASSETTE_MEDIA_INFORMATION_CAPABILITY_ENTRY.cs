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
public class CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY
{
	private CASSETTE_TYPE_CAPABILITY_ENTRY cassette_typeField;

	private MEDIA_SIZE_TYPE_CAPABILITY_ENTRY media_sizeField;

	private MEDIA_TYPE_CAPABILITY_ENTRY media_typeField;

	private CUSTOM_MEDIA_SIZE_CAPABILITY_ENTRY custom_inputField;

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

	public MEDIA_SIZE_TYPE_CAPABILITY_ENTRY media_size
	{
		get
		{
			return this.media_sizeField;
		}
		set
		{
			this.media_sizeField = value;
		}
	}

	public MEDIA_TYPE_CAPABILITY_ENTRY media_type
	{
		get
		{
			return this.media_typeField;
		}
		set
		{
			this.media_typeField = value;
		}
	}

	public CUSTOM_MEDIA_SIZE_CAPABILITY_ENTRY custom_input
	{
		get
		{
			return this.custom_inputField;
		}
		set
		{
			this.custom_inputField = value;
		}
	}
}
