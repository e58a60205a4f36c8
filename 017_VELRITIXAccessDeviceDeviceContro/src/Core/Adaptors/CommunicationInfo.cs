/*
 * Carries one device communication: the message text or file path, the file id, the IPP flag, the
 * destination address and an optional TCP port.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    public class CommunicationInfo
    {
        public bool IsIppMessage { get; set; }

        public string Text { get; set; }

        public string Path { get; set; }

        public string FileId { get; set; }

        public string IPAddress { get; set; }

        public int? TcpIpPort { get; set; }
    }
}
