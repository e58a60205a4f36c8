using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// Remote settings -> AIDiagnosticService class
    /// </summary>
    public class AIDiagnosticService
    {
        /// <summary>
        /// Null means the value was not read or is not to be changed, as distinct from an explicit
        /// off.
        /// </summary>
        public bool? aiDiagnosticService { get; set; }
    }
}
