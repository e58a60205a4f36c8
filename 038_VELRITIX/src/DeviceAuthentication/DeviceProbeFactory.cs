namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Maintenance;

/// <summary>
/// Builds the probe that switches remote maintenance on through the web interface of the given
/// command-center variant.
/// </summary>
internal static class DeviceProbeFactory
{
    public static Probe Create(RegistrationDevice device, bool isCcrx, bool useSecureChannel)
    {
        return new Probe(HttpMaintenanceStrategy.Create(device, isCcrx, useSecureChannel));
    }

    internal sealed class Probe
    {
        private readonly HttpMaintenanceStrategy strategy;

        public Probe(HttpMaintenanceStrategy strategy) => this.strategy = strategy;

        /// <summary>
        /// True when remote maintenance is on after the attempt.
        /// </summary>
        public bool ProbeSecure() => this.strategy.TryEnableMaintenanceMode();
    }
}
