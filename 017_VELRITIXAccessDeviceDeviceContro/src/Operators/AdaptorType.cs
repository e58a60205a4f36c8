namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Adaptor type names that operators list in GetAdaptorType.
    /// </summary>
    public static class AdaptorType
    {
        public const string SNMP = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Adaptor.ADAPTOR_TYPE_SNMP;
    }
}
