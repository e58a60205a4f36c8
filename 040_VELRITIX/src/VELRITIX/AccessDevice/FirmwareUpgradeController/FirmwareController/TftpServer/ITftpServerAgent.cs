/*
 * Extends IServerAgent for TFTP with a StartServer overload that takes binding parameters, plus a
 * subnet getter.
 */
using System.Net;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    public interface ITftpServerAgent : IServerAgent
    {
        void StartServer(TftpServerBindingParams parameters, IPAddress target);

        string GetServerSubnet();
    }
}
