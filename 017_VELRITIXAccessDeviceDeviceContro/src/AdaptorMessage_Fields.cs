namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Message type codes shared by all adaptor messages: 1 is a read, 2 a write.
    /// </summary>
    public struct AdaptorMessage_Fields
    {
        public const sbyte MSG_TYPE_GET = 1;
        public const sbyte MSG_TYPE_SET = 2;
        public const sbyte MSG_TYPE_SETGET = 3;
    }
}
