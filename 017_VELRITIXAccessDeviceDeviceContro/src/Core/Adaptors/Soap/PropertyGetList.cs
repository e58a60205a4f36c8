namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// Property IDs of the request versions the device's web service reports per feature, in the
    /// order of SoapParams.FeatureList (the address book, accounting and restart callers read
    /// 2108154, 2108158 and 2108159 for theirs).
    /// </summary>
    public static class PropertyGetList
    {
        public const int DM_GetRequestVersionNetworkSettings = 2108152;
        public const int DM_GetRequestVersionUserList = 2108153;
        public const int DM_GetRequestVersionAddressBook = 2108154;
        public const int DM_GetRequestVersionCounters = 2108155;
        public const int DM_GetRequestVersionJobLogs = 2108156;
        public const int DM_GetRequestVersionJobStatus = 2108157;
        public const int DM_GetRequestVersionAccounts = 2108158;
        public const int DM_GetRequestVersionRestartDevice = 2108159;
    }
}
