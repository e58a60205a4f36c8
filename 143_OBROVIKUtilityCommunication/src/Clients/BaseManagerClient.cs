using OBROVIK.Utility.Communication.Clients.Abstract;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// Base of the clients of manager services; they find the service through the registry on
    /// each call.
    /// </summary>
    public abstract class BaseManagerClient
    {
        /// <summary>The registry the managed service is looked up in.</summary>
        protected readonly IRegistryClient _registryClient;

        /// <summary>
        /// Initializes the client with the registry to look the service up in.
        /// </summary>
        protected BaseManagerClient(IRegistryClient registryClient)
        {
            _registryClient = registryClient ?? throw new ArgumentNullException(nameof(registryClient));
        }
    }
}
