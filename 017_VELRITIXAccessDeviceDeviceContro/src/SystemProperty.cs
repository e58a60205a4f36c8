namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the device's system level (start and end date of the coverage period).
    /// </summary>
    public static class SystemProperty
    {
        // The gateway properties of the same coverage values.
        public const int PeriodStartDate = GatewayDeviceProperty.COVERAGE_PERIOD_ENTRY_START_DATE;
        public const int PeriodEndDate = GatewayDeviceProperty.COVERAGE_PERIOD_ENTRY_END_DATE;
    }
}
