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
public class OCCURRENCE_CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY
{
	private CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY[] informationField;

	private int max_occurrenceField;

	[XmlElement("information")]
	public CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY[] information
	{
		get
		{
			return this.informationField;
		}
		set
		{
			this.informationField = value;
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
