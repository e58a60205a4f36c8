/*
 * IPP operation codes used in the request header; only PrintJob is sent here.
 */
namespace VELRITIX.Worker.TcpSendData.Controller
{
    public enum IppOperation
    {
        PrintJob = 0x0002,
        GetPrinterAttributes = 0x000B
    }
}
