/*
 * Builds a registration worker in one step. Create hands the options, the device and the
 * secure-channel, isCcrx and isAuthenticated flags unchanged to HttpRegistrationStrategy.Create,
 * which chooses the strategy. It then wraps that strategy in the private Worker below.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration;

/// <summary>
/// Picks the web-interface registration for the device's command-center variant.
/// </summary>
internal static class RegistrationWorkerFactory
{
    /// <param name="isAuthenticated">The device shows the newer command-center pages.</param>
    public static IRegistrationWorker Create(RegistrationOptions options, RegistrationDevice device, bool useSecureChannel, bool isCcrx, bool isAuthenticated)
    {
        return new Worker(HttpRegistrationStrategy.Create(options, device, useSecureChannel, isCcrx, isAuthenticated));
    }

    /// <summary>
    /// Adapts IRegistrationStrategy to IRegistrationWorker by mapping Start to Register and Stop to
    /// Unregister on the wrapped strategy.
    /// </summary>
    private sealed class Worker : IRegistrationWorker
    {
        private readonly IRegistrationStrategy strategy;

        public Worker(IRegistrationStrategy strategy) => this.strategy = strategy;

        public void Start() => this.strategy.Register();

        public void Stop() => this.strategy.Unregister();
    }
}
