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
public class SCAN_SETTING_CAPABILITY_ENTRY
{
	private ON_OFF_TYPE_CAPABILITY_ENTRY prevent_bleed_throughField;

	private ZOOM_SETTING_CAPABILITY_ENTRY zoom_settingField;

	private ORIGINAL_SIZE_SETTING_CAPABILITY_ENTRY original_sizeField;

	private DUPLEX_MODE_TYPE_CAPABILITY_ENTRY duplex_modeField;

	private BINDING_TYPE_CAPABILITY_ENTRY bindingField;

	private IMAGE_SETTING_CAPABILITY_ENTRY image_settingField;

	private FILE_SEPARATION_TYPE_CAPABILITY_ENTRY file_separationField;

	private CONTINUOUS_SCAN_CAPABILITY_ENTRY continuous_scanField;

	private BORDER_ERASE_CAPABILITY_ENTRY border_eraseField;

	private SCAN_COLOR_SETTING_CAPABILITY_ENTRY color_settingField;

	private SHARPNESS_SETTING_CAPABILITY_ENTRY sharpness_settingField;

	private BACKGROUND_EXPOSURE_SETTING_CAPABILITY_ENTRY background_exposure_settingField;

	private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY contrastField;

	private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY file_separation_per_pageField;

	private ON_OFF_TYPE_CAPABILITY_ENTRY outside_eraseField;

	public ON_OFF_TYPE_CAPABILITY_ENTRY prevent_bleed_through
	{
		get
		{
			return prevent_bleed_throughField;
		}
		set
		{
			prevent_bleed_throughField = value;
		}
	}

	public ZOOM_SETTING_CAPABILITY_ENTRY zoom_setting
	{
		get
		{
			return zoom_settingField;
		}
		set
		{
			zoom_settingField = value;
		}
	}

	public ORIGINAL_SIZE_SETTING_CAPABILITY_ENTRY original_size
	{
		get
		{
			return original_sizeField;
		}
		set
		{
			original_sizeField = value;
		}
	}

	public DUPLEX_MODE_TYPE_CAPABILITY_ENTRY duplex_mode
	{
		get
		{
			return duplex_modeField;
		}
		set
		{
			duplex_modeField = value;
		}
	}

	public BINDING_TYPE_CAPABILITY_ENTRY binding
	{
		get
		{
			return bindingField;
		}
		set
		{
			bindingField = value;
		}
	}

	public IMAGE_SETTING_CAPABILITY_ENTRY image_setting
	{
		get
		{
			return image_settingField;
		}
		set
		{
			image_settingField = value;
		}
	}

	public FILE_SEPARATION_TYPE_CAPABILITY_ENTRY file_separation
	{
		get
		{
			return file_separationField;
		}
		set
		{
			file_separationField = value;
		}
	}

	public CONTINUOUS_SCAN_CAPABILITY_ENTRY continuous_scan
	{
		get
		{
			return continuous_scanField;
		}
		set
		{
			continuous_scanField = value;
		}
	}

	public BORDER_ERASE_CAPABILITY_ENTRY border_erase
	{
		get
		{
			return border_eraseField;
		}
		set
		{
			border_eraseField = value;
		}
	}

	public SCAN_COLOR_SETTING_CAPABILITY_ENTRY color_setting
	{
		get
		{
			return color_settingField;
		}
		set
		{
			color_settingField = value;
		}
	}

	public SHARPNESS_SETTING_CAPABILITY_ENTRY sharpness_setting
	{
		get
		{
			return sharpness_settingField;
		}
		set
		{
			sharpness_settingField = value;
		}
	}

	public BACKGROUND_EXPOSURE_SETTING_CAPABILITY_ENTRY background_exposure_setting
	{
		get
		{
			return background_exposure_settingField;
		}
		set
		{
			background_exposure_settingField = value;
		}
	}

	public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY contrast
	{
		get
		{
			return contrastField;
		}
		set
		{
			contrastField = value;
		}
	}

	public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY file_separation_per_page
	{
		get
		{
			return file_separation_per_pageField;
		}
		set
		{
			file_separation_per_pageField = value;
		}
	}

	public ON_OFF_TYPE_CAPABILITY_ENTRY outside_erase
	{
		get
		{
			return this.outside_eraseField;
		}
		set
		{
			this.outside_eraseField = value;
		}
	}
}
