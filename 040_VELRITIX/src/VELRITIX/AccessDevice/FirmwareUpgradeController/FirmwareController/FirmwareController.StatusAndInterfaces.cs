/*
 * Declares the firmware status values and three contracts. IFirmwareController builds a Firmware
 * from an UpgradeSource, upgrades targets with it and raises ProgressReport.
 * IElatecFirmwareController reports IC card status and checks Bix files. IServerAgent starts,
 * stops and pings a file server for a target address and maps file names to server paths.
 */
using System.Net;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

#pragma warning disable
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    #region Enumerations
    /// <summary>
    /// Ok is fixed at 0, and the others follow in order as 1, 2 and 3.
    /// </summary>
    public enum FirmwareStatus { Ok = 0, FileDoesNotExist, InputStreamError, InvalidFile };

    #endregion

    #region Interfaces

    public interface IFirmwareController
    {
        UpgradeResult Upgrade(Firmware firmware, UpgradeTarget targets, ServerAgentInfo serverAgentInfo);
        Firmware GetFirmware(UpgradeSource source);
        /// <summary>
        /// This overload also passes the Elatec Bix firmware and application version strings along
        /// with the source.
        /// </summary>
        Firmware GetFirmware(UpgradeSource source, string ElatecBixFirmwareVersion, string ElatecBixApplicationVersion);
        event FirmwareController.ProgressEventHandler ProgressReport;
    }

    public interface IElatecFirmwareController
    {
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.OPTION_KIT_STATUS_TYPE GetICcardStatus();
        UpgradeResult upgradeResult(UpgradeTarget target);
        bool VerifyBixFile(string path);
    }

    public interface IServerAgent
    {
        void StartServer(IPAddress target);
        void StopServer();
        bool PingServer();

        string GetServerUrl();
        string GetServerRepositoryPath();
        string GetServerFilePath(string file);
    }

    #endregion
}
