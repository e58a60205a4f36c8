namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the device's toner coverage figures (average and usage per function).
    /// </summary>
    public static class GenProperty
    {
        // No caller fixes the ids below (0x7B00-0x7B7F); init replaces them by the id the operator
        // is created for.
        public const int CopyTotalAverage = 0x7B30;
        public const int PrinterTotalAverage = 0x7B31;
        public const int FaxTotalAverage = 0x7B32;
        public const int CopyTotalUsage = 0x7B33;
        public const int PrinterTotalUsage = 0x7B34;
        public const int FaxTotalUsage = 0x7B35;
    }
}
