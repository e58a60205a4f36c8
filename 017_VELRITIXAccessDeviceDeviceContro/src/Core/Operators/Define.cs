namespace VELRITIX.AccessDevice.DeviceController.Core.Operators
{
    /// <summary>
    /// Results of the operators' init (0 is success, as OperatorImpl.init returns it).
    /// </summary>
    public static class Define
    {
        public const int OPR_SUCCESS = 0;
    }
}
