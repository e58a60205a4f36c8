/*
 * Declares the HTTPS server contract. It does not extend IServerAgent; it repeats most of its
 * members and adds GetServerIPAdress and CanAccess.
 */
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using System.Net;
using HttpsServerBindingParams = VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer.HttpServerBindingParams;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpsServer
{
    public interface IHttpsServerAgent
    {
        void StartServer(IPAddress target);
        void StartServer(HttpServerBindingParams parameters, IPAddress target);
        void StopServer();
        bool PingServer();

        string GetServerUrl();
        string GetServerIPAdress();
        string GetServerFilePath(string file);
        bool CanAccess(HttpsServerBindingParams parameters);
    }
}
