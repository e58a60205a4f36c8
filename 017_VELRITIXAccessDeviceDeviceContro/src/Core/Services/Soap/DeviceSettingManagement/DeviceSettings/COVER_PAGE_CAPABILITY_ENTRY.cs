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
public class COVER_PAGE_CAPABILITY_ENTRY
{
	private CASSETTE_TYPE_CAPABILITY_ENTRY cover_page_cassetteField;

	private CASSETTE_TYPE_CAPABILITY_ENTRY front_cover_page_cassetteField;

	private CASSETTE_TYPE_CAPABILITY_ENTRY back_cover_page_cassetteField;

	public CASSETTE_TYPE_CAPABILITY_ENTRY cover_page_cassette
	{
		get
		{
			return this.cover_page_cassetteField;
		}
		set
		{
			this.cover_page_cassetteField = value;
		}
	}

	public CASSETTE_TYPE_CAPABILITY_ENTRY front_cover_page_cassette
	{
		get
		{
			return this.front_cover_page_cassetteField;
		}
		set
		{
			this.front_cover_page_cassetteField = value;
		}
	}

	public CASSETTE_TYPE_CAPABILITY_ENTRY back_cover_page_cassette
	{
		get
		{
			return this.back_cover_page_cassetteField;
		}
		set
		{
			this.back_cover_page_cassetteField = value;
		}
	}
}
