/*
 * Contract for reading and writing a device's remote settings, grouped into services, remote
 * operation, AI diagnostic service, protocol service and proxy settings, plus model and constraint
 * lookups.
 */
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Models;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// Device remote settings controller interface
    /// </summary>
    public interface IDeviceRemoteSettingsController
    {
        bool IsDataChanged { get; set; }
        bool IsSNMP { get; }

        RSSConstraints GetConstraints(string modelName);

        RemoteServicesModel GetModel();
        RemoteServices GetSettingsValue();
        RemoteOperation GetRemoteOperationValue();
        AIDiagnosticService GetAIDiagnosticServiceValue();

        DORDALIXCommunicationProtocolServices GetDORDALIXCommunicationProtocolServiceValue();

        ProxySettings GetProxySettingsValue();
        /// <summary>
        /// Each setter takes the same type that its matching getter returns, so a group can be
        /// read, changed and written back.
        /// </summary>
        bool SetSettingsValue(RemoteServices settingsValue);
        bool SetRemoteOperationValue(RemoteOperation settingsValue);
        bool SetAIDiagnosticServiceValue(AIDiagnosticService settingsValue);
        bool SetDORDALIXCommunicationProtocolServiceValue(DORDALIXCommunicationProtocolServices settingsValue);
        bool SetProxySettingsValue(ProxySettings settingsValue);
    }
}
