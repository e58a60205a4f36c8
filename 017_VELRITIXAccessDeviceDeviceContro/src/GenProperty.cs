namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the device's toner coverage figures (average and usage per function).
    /// </summary>
    public static class GenProperty
    {
        // The gateway properties of the same coverage values.
        public const int CopyTotalAverage = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_AVERAGE_COPY;
        public const int PrinterTotalAverage = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_AVERAGE_PRINTER;
        public const int FaxTotalAverage = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_AVERAGE_FAX;
        public const int CopyTotalUsage = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_USAGE_PAGE_COPY;
        public const int PrinterTotalUsage = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_USAGE_PAGE_PRINTER;
        public const int FaxTotalUsage = GatewayDeviceProperty.COVERAGE_DATA_ENTRY_USAGE_PAGE_FAX;
    }
}
