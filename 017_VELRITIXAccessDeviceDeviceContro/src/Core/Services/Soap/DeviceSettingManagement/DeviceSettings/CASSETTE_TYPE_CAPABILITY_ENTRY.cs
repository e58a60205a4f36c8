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
public class CASSETTE_TYPE_CAPABILITY_ENTRY
{
	private CASSETTE_TYPE[] cassetteField;

	private READ_WRITE_TYPE read_writeField;

	private int max_occurrenceField;

	[XmlElement("cassette")]
	public CASSETTE_TYPE[] cassette
	{
		get
		{
			return this.cassetteField;
		}
		set
		{
			this.cassetteField = value;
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
