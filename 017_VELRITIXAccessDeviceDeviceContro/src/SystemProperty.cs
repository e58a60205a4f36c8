namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the device's system level (start and end date of the coverage period).
    /// </summary>
    public static class SystemProperty
    {
        // No caller fixes the ids below (0x7B00-0x7B7F); init replaces them by the id the operator
        // is created for.
        public const int PeriodStartDate = 0x7B38;
        public const int PeriodEndDate = 0x7B39;
    }
}
