namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Names and indexes the operators share.
    /// </summary>
    public static class AIOConst
    {
        /// <summary>Adaptor type name of SNMP, as AdaptorFactory knows it.</summary>
        public const string SNMP = "Snmp";

        /// <summary>hrDeviceIndex of the printer itself in the Host Resources and Printer MIBs.</summary>
        public const int HR_DEVICE_INDEX = 1;
    }
}
