namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Ids of device system properties read through IDeviceController.GetProperty.
    /// </summary>
    public enum SystemProperty
    {
        // No caller fixes the ids below (from 0x7D00 on).
        AuthenticationInformation = 0x7D00,

        // The start and end date of the coverage period: the gateway properties of the same values.
        PeriodStartDate = GatewayDeviceProperty.COVERAGE_PERIOD_ENTRY_START_DATE,
        PeriodEndDate = GatewayDeviceProperty.COVERAGE_PERIOD_ENTRY_END_DATE,
    }
}
