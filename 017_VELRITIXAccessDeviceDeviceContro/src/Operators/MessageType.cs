namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Message types by what they do: getting information is a get, setting it a set.
    /// </summary>
    public static class MessageType
    {
        public const sbyte GetInfo = AdaptorMessage.GET;
        public const sbyte SetInfo = AdaptorMessage.SET;
    }
}
