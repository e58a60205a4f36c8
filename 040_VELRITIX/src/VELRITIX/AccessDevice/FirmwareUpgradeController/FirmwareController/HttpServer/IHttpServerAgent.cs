/*
 * Defines the HTTP/HTTPS server type enum and extends IServerAgent with a StartServer overload
 * that takes explicit binding parameters.
 */
using System.Net;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    public enum SERVER_TYPE
    {
        HTTP,
        HTTPS
    }
    public interface IHttpServerAgent : IServerAgent
    {
        void StartServer(HttpServerBindingParams parameters, IPAddress target);

    }
}
