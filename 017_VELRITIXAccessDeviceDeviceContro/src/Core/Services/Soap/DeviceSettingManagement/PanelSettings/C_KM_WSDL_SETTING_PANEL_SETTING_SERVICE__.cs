using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("ACCESS_PERMISSION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum ACCESS_PERMISSION_TYPE
	{
		FREE,
		PASSWORD,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("ADDRESS_SELECT_MODE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum ADDRESS_SELECT_MODE_TYPE
	{
		OFF,
		DIRECT_INPUT,
		ADDRESS_BOOK,
		EXTERNAL_ADDRESS_BOOK,
		LOGIN_USER,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("ADDRESS_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum ADDRESS_TYPE
	{
		SMB,
		FTP,
		EMAIL,
		FAX,
		IFAX,
		ADDRESS_EMAIL,
		ADDRESS_FAX,
		ADDRESS_FTP,
		ADDRESS_IFAX,
		ADDRESS_SMB,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("ADJUST_LEVEL_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum ADJUST_LEVEL_TYPE
	{
		AUTO,
		NEGATIVE_7,
		NEGATIVE_6_5,
		NEGATIVE_6,
		NEGATIVE_5_5,
		NEGATIVE_5,
		NEGATIVE_4_5,
		NEGATIVE_4,
		NEGATIVE_3_5,
		NEGATIVE_3,
		NEGATIVE_2_5,
		NEGATIVE_2,
		NEGATIVE_1_5,
		NEGATIVE_1,
		NEGATIVE_0_5,
		NEUTRAL_0,
		POSITIVE_0_5,
		POSITIVE_1,
		POSITIVE_1_5,
		POSITIVE_2,
		POSITIVE_2_5,
		POSITIVE_3,
		POSITIVE_3_5,
		POSITIVE_4,
		POSITIVE_4_5,
		POSITIVE_5,
		POSITIVE_5_5,
		POSITIVE_6,
		POSITIVE_6_5,
		POSITIVE_7,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("APPLICATION_SEND_KIND_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum APPLICATION_SEND_KIND_TYPE
	{
		NONE,
		TWAIN,
		KYOCAPTURE,
		WSD_SCAN,
		FAX_SERVER,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("AUTO_MANUAL_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum AUTO_MANUAL_TYPE
	{
		AUTO,
		MANUAL,
	}

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [Serializable()]
	[XmlType("BACKUP_DATA_STATUS_TYPE", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum BACKUP_DATA_STATUS_TYPE
	{
		INVALID,
		OK,
		UNKNOWN,
		BROKEN,
		INCOMPATIBLE,
		OVERSIZE,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("BACK_BORDER_ERASE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum BACK_BORDER_ERASE_TYPE
	{
		SAME_SURFACE,
		BACK_NOT_ERASE,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("BINDING_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum BINDING_TYPE
	{
		LEFT,
		RIGHT,
		TOP,
		LEFT_RIGHT,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("BLANK_PAGE_DETECTIVE_LEVEL_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum BLANK_PAGE_DETECTIVE_LEVEL_TYPE
	{
		HIGH,
		MIDDLE,
		LOW,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("BOOKLET_COVER_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum BOOKLET_COVER_TYPE
	{
		NONE,
		FRONT,
		FRONT_AND_BACK,
	}
	
	[Serializable()]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType("BORDER_ERASE_MODE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
	public enum BORDER_ERASE_MODE_TYPE
	{
		NONE,
		SHEET,
		BOOK,
		INDIVIDUAL,
	}

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("BOX_DEFAULT_SCREEN_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum BOX_DEFAULT_SCREEN_TYPE
    {
        USER_BOX,
        JOB_RETENTION_BOX,
    }
}
