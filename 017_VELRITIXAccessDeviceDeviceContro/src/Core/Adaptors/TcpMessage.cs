namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    /// <summary>
    /// Type codes of a TCP message, as returned by its getType: a read, a write, or a write
    /// followed by a read of the reply.
    /// </summary>
    public static class TcpMessage
    {
        public const sbyte TYPE_READ = AdaptorMessage_Fields.MSG_TYPE_GET;
        public const sbyte TYPE_WRITE = AdaptorMessage_Fields.MSG_TYPE_SET;
        public const sbyte TYPE_WRITE_READ = AdaptorMessage_Fields.MSG_TYPE_SETGET;
    }
}
