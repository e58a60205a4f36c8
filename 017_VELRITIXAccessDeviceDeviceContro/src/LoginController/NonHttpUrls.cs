namespace VELRITIX.AccessDevice.DeviceController.LoginController
{
    /// <summary>
    /// Markers in the device's list of command center URLs (XML_HTTP_ADDRESS_PARAM) that name no
    /// page: a list holding only notSupportedUrl means the device has no command center password.
    /// </summary>
    public static class NonHttpUrls
    {
        public const string notSupportedUrl = "NotSupported";
    }
}
