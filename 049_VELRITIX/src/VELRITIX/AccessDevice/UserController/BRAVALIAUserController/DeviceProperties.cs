namespace VELRITIX.AccessDevice.UserController.BRAVALIAUserController
{
    /// <summary>
    /// Ids of the device properties the user controller reads through IDeviceController.GetProperty
    /// (languages, storage, fax and login options of the device).
    /// </summary>
    public enum DeviceProperties
    {
        // No caller fixes the ids below (from 0x7D01 on).
        DISPLAY_LANGUAGE = 0x7D01,
        DEFAULT_LANGUAGE = 0x7D02,
        SUPPORT_HARD_DISK = 0x7D03,
        EMPLOYEE_INTERNET_BROWSER_USE = 0x7D04,
        FAX_BOARD_NO = 0x7D05,
        RAM_DISK = 0x7D06,
        IS_INSTALLED_SD_EMMC = 0x7D07,
        CLOUD_AGENT_MODE = 0x7D08,
        FAX_AUTO_STORE = 0x7D09,
        KEYBOARD_LOGIN = 0x7D0A,
        ADDRESS_BOOK_NUMBER = 0x7D0B,
    }
}
