/*
 * Declares a TCP session. Connect takes TcpParams and returns an int. Read, Write and WriteRead
 * each return TcpData, and SetTimeout and Disconnect return nothing.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces
{
    public interface ITcpAdaptor
    {
        int Connect(TcpParams parameters);
        TcpData Read();
        TcpData Write(string data);
        TcpData Write(byte[] data);
        TcpData WriteRead(string data);
        void SetTimeout(int timeout);
        void Disconnect();
    }
}
