namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Logical device types as bits: an operator lists the types it serves by OR-ing them, and
    /// switches on the one of the model.
    /// </summary>
    public static class LogicalType
    {
        public const int KMnet = 1;
        public const int ProOldKMnetcsLaterProOld = 2;
        public const int ProOldPJKMnet = 4;
        public const int KMnetcsLater = 8;
        public const int ProLaterKMnet = 16;
        public const int KMnetcsLaterGpLogicalType = 32;
    }
}
