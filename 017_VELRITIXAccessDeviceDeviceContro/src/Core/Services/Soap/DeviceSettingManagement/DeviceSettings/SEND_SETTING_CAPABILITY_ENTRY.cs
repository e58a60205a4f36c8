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
public class SEND_SETTING_CAPABILITY_ENTRY
{
	private ON_OFF_TYPE_CAPABILITY_ENTRY address_check_display_settingField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY entry_check_for_new_destField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY ten_key_Field;

	private SEND_DEFAULT_SCREEN_TYPE_CAPABILITY_ENTRY send_default_screenField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY destination_direct_inputField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY destination_recallField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY banner_scan_performing_settingField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY multi_destination_deliveryField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY destination_history_usage_settingField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY setting_check_for_new_destField;

	public ON_OFF_TYPE_CAPABILITY_ENTRY address_check_display_setting
	{
		get
		{
			return this.address_check_display_settingField;
		}
		set
		{
			this.address_check_display_settingField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY entry_check_for_new_dest
	{
		get
		{
			return this.entry_check_for_new_destField;
		}
		set
		{
			this.entry_check_for_new_destField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY ten_key_
	{
		get
		{
			return this.ten_key_Field;
		}
		set
		{
			this.ten_key_Field = value;
		}
	}

	public SEND_DEFAULT_SCREEN_TYPE_CAPABILITY_ENTRY send_default_screen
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

	public ON_OFF_TYPE_CAPABILITY_ENTRY destination_direct_input
	{
		get
		{
			return this.destination_direct_inputField;
		}
		set
		{
			this.destination_direct_inputField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY destination_recall
	{
		get
		{
			return this.destination_recallField;
		}
		set
		{
			this.destination_recallField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY banner_scan_performing_setting
	{
		get
		{
			return this.banner_scan_performing_settingField;
		}
		set
		{
			this.banner_scan_performing_settingField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY multi_destination_delivery
	{
		get
		{
			return this.multi_destination_deliveryField;
		}
		set
		{
			this.multi_destination_deliveryField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY destination_history_usage_setting
	{
		get
		{
			return this.destination_history_usage_settingField;
		}
		set
		{
			this.destination_history_usage_settingField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY setting_check_for_new_dest
	{
		get
		{
			return this.setting_check_for_new_destField;
		}
		set
		{
			this.setting_check_for_new_destField = value;
		}
	}
}
