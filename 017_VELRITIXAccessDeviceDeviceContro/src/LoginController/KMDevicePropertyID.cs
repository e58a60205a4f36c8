namespace VELRITIX.AccessDevice.DeviceController.LoginController
{
    /// <summary>
    /// Property ids the login reads through the device controller. The user-information id is the
    /// one the certificate controller reads (2108252); no caller or model table fixes the others,
    /// so they take free ids of their own (from 0x7F40 on, used by no other id): a model table
    /// that lists none of them answers "not supported", and the login then goes the way it goes
    /// for a device without that feature.
    /// </summary>
    public static class KMDevicePropertyID
    {
        public const int XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM = 2108252;
        public const int XML_USERLIST_PARAM = 0x7F40;
        public const int XML_CHANGEPASSWORD_ALLOWED_PARAM = 0x7F41;
        public const int XML_ADMPASSWORD_ALLOWED_PARAM = 0x7F42;
        public const int XML_HTTP_ADDRESS_PARAM = 0x7F43;
        public const int XML_DEVICE_NIC_PARAM = 0x7F44;
    }
}
