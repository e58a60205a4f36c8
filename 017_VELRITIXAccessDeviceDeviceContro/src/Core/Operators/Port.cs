namespace VELRITIX.AccessDevice.DeviceController.Core.Operators
{
    /// <summary>
    /// Fax port numbers (the position of a port's item in the per-port data lists, from 1).
    /// </summary>
    public static class Port
    {
        public const int PORT_1 = 1;
        public const int PORT_2 = 2;
    }
}
