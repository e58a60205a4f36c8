/*
 * Answers two lookups for rule handling. The first asks the registry client, synchronously, which
 * registered services accept an application event. The second reads the trigger settings for an
 * application event id from the rule data access. Both turn a null answer into an empty list, so
 * callers can enumerate the result without a null check.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using VELRITIX.DataAccess.Data.Rule.Model;

namespace OBROVIK.Manager.Rule.Service
{
    /// <summary>
    /// <see cref="IRuleService"/> reading the subscriptions from the service registry and the
    /// triggers from the rule tables.
    /// </summary>
    public class RuleService : IRuleService
    {
        private readonly ILogger<IRuleService> logger;
        private readonly IRuleDataAccess ruleDataAccess;
        private readonly IRegistryClient registryClient;

        /// <summary>
        /// Creates the service.
        /// </summary>
        public RuleService(ILogger<IRuleService> logger, IRuleDataAccess ruleDataAccess, IRegistryClient registryClient)
        {
            this.logger = logger;
            // The data access and the registry client are required and fail fast here. The logger
            // may be null, which is why logging uses ?..
            this.ruleDataAccess = ruleDataAccess ?? throw new ArgumentNullException(nameof(ruleDataAccess));
            this.registryClient = registryClient ?? throw new ArgumentNullException(nameof(registryClient));
        }

        /// <inheritdoc />
        public IEnumerable<ServiceDefinition> GetServices(ApplicationEventType eventType)
        {
            // Blocks on the asynchronous registry call. ToList materializes the result once, so
            // the logged Count matches the returned sequence.
            var services = registryClient.GetServicesAcceptingEvent(eventType).GetAwaiter().GetResult()?.ToList()
                ?? new List<ServiceDefinition>();
            logger?.LogDebug("GetServices(): {0} services accept event {1}.", services.Count, eventType);
            return services;
        }

        /// <inheritdoc />
        public List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int applicationEventId)
        {
            // A null from the data access becomes a new empty list the caller may modify.
            return ruleDataAccess.GetTriggerSettingForApplicationEvent(applicationEventId) ?? new List<TriggerSettingData>();
        }
    }
}
