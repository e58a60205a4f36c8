/*
 * Protocol and status codes for the send-data controllers; the members take the values 0, 1 and 2
 * in declaration order.
 */
namespace VELRITIX.AccessDevice.TcpSendDataController
{
    public enum ProtocolEnum
    {
        Tcp, Ipps
    };

    public enum StatusEnum
    {
        NoAuthentificated, Success, Error
    }
}
