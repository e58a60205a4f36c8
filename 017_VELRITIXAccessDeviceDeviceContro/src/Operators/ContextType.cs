namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Context data types (the CDATA_TYPE_ values of ContextData) as message types: the WiFi
    /// operators read with the integer type (a get) and write with the string type (a set).
    /// </summary>
    public static class ContextType
    {
        public const sbyte CONTEXT_INTEGER = VELRITIX.AccessDevice.DeviceController.ContextData.CDATA_TYPE_INTEGER;
        public const sbyte CONTEXT_STRING = VELRITIX.AccessDevice.DeviceController.ContextData.CDATA_TYPE_STRING;
    }
}
