/*
 * Logging contract: saves log files, writes logs of offline devices, discovery errors and
 * registration errors, and logs a set of DiscoveryDetails settings.
 */
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using System.Collections.Generic;

namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface IGatewayLogService
    {
        void SaveLogFiles();
        void OfflineDevicesLog();
        void DeviceDiscoveryErrorsLog();
        void DeviceRegistrationErrorsLog();

        void LogDiscoverySettings(IEnumerable<DiscoveryDetails> jobDetails);
    }
}
