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
public class A6_HAGAKI_TYPE_CAPABILITY_ENTRY
{
	private A6_HAGAKI_TYPE[] a6_hagakiField;

	private READ_WRITE_TYPE read_writeField;

	[XmlElement("a6_hagaki")]
	public A6_HAGAKI_TYPE[] a6_hagaki
	{
		get
		{
			return this.a6_hagakiField;
		}
		set
		{
			this.a6_hagakiField = value;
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
