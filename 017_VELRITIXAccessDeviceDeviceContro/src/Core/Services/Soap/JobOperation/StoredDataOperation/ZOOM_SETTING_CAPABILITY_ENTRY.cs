using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

#pragma warning disable CS1591
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class ZOOM_SETTING_CAPABILITY_ENTRY
{
	private ZOOM_TYPE_CAPABILITY_ENTRY zoom_typeField;

	private XY_ZOOM_CAPABILITY_ENTRY xy_zoomField;

	public ZOOM_TYPE_CAPABILITY_ENTRY zoom_type
	{
		get
		{
			return zoom_typeField;
		}
		set
		{
			zoom_typeField = value;
		}
	}

	public XY_ZOOM_CAPABILITY_ENTRY xy_zoom
	{
		get
		{
			return xy_zoomField;
		}
		set
		{
			xy_zoomField = value;
		}
	}
}
