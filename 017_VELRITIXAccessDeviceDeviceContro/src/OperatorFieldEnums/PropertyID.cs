namespace VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums
{
    /// <summary>
    /// Property ids the operators name. The panel, language and fax firmware ids are those of
    /// DeviceValue; no caller fixes the others, which init replaces by the id the operator is
    /// created for, so they only name the property inside the operators.
    /// </summary>
    public enum PropertyID
    {
        PROP_FAXSYSTEMVERSION = 5020,
        PROP_PANEL_LCK = 5032,
        PROP_PANELLANGUAGE = 5035,
        PROP_PANELLANGUAGE_NAME = 5047,
        PROP_SUPPORTEDLANGUAGE = 5700,
        PROP_LOWPOWERTIMER = 0x7E00,
        PROP_TIMERREMAINING = 0x7E01,
        PROP_BAM_MAXTIMER = 0x7E02,
        PROP_BAM_MINTIMER = 0x7E03,
        PROP_POWEROFFTIME = 0x7E04,
        PROP_POWEROFFTIMECALCULATECONSTANT = 0x7E05,
        PROP_RULE_NETWORK = 0x7E06,
        PROP_RULE_USBCABLE = 0x7E07,
        PROP_RULE_WORKINGAREA = 0x7E08,
        PROP_RULE_USBMEMORY = 0x7E09,
        PROP_RULE_NIC = 0x7E0A,
        PROP_RULE_FAX = 0x7E0B,
        PROP_RULE_IFPARALLEL = 0x7E0C,
        PROP_RULE_REMOTEDIAGNOSIS = 0x7E0D,
        PROP_RULE_APPLICATION = 0x7E0E,
        PROP_NICDESCRIPTION = 0x7E0F,
        PROP_OVERRIDE_A4_LTRSETTING = 0x7E10,
        PROP_PAPERSIZE_FORSMALLORIGINAL = 0x7E11,
        PROP_SEND_ADDRESSKIND_FUNCTIONDEFAULT = 0x7E12,
        PROP_TEN_KEY_ENTERED_VALUE_IN_TARGET_ENTRY = 0x7E13,
        PROP_JOBRECEPTIONTIMESTART = 0x7E14,
        PROP_BANNER_PRINT_SETTING = 0x7E15,
        PROP_MP_TRAY_EMPTY = 0x7E16,
        PROP_TCH_LOWTONERDETECT = 0x7E17
    }
}
