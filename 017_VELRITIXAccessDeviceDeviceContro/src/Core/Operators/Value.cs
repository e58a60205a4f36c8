namespace VELRITIX.AccessDevice.DeviceController.Core.Operators
{
    /// <summary>
    /// Fax start speed codes of kmFaxPortRxStartSpeed / kmFaxPortTxStartSpeed.
    /// </summary>
    public static class Value
    {
        public const int Start_33600 = 1;
        public const int Start_14400 = 2;
        public const int Start_9600 = 3;
    }
}
