namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum OUTPUT_BIN_TYPE
    {
        TOP_TRAY,
        LEFT_TRAY,
        UPPER_LEFT,
        JOB_SEPARATOR,
        JOB_SEPARATOR_RIGHT,
        FINISHER_TRAY,
        FINISHER_TRAY_A,
        FINISHER_TRAY_B,
        FINISHER_TRAY_C,
        MAILBOX_TRAY_1,
        MAILBOX_TRAY_2,
        MAILBOX_TRAY_3,
        MAILBOX_TRAY_4,
        MAILBOX_TRAY_5,
        MAILBOX_TRAY_6,
        MAILBOX_TRAY_7,
        INNER_FINISHER,
        LOWER_LEFT_TRAY,
        FINISHER_TRAY_UPPER_LEFT,
        FINISHER_TRAY_LEFT,
    }
}
