/*
 * Sends a byte payload to a device, either over raw TCP on a port or as an IPP print job at a URL
 * path.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    public interface ITCPSendDataService
    {
        int TCPSendData(CommunicationInfo communicationsParams, int port,
            byte[] data);
        int IppsSendData(CommunicationInfo communicationsParams, string url,
            byte[] data, UserValue user, Target target);
    }
}
