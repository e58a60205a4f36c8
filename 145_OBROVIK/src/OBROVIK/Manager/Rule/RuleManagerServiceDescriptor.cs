using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Rule
{
    /// <summary>
    /// The rule manager: it receives the application events and device property changes
    /// ("events/report", "properties/report-changed/{deviceId}") and starts what they trigger.
    /// </summary>
    public class RuleManagerServiceDescriptor : ApplicationServiceDescriptor
    {
        /// <inheritdoc/>
        public override ServiceName Name => ServiceName.EventService;

        /// <inheritdoc/>
        public override IEnumerable<OperationType> Operations => new List<OperationType>();

        /// <inheritdoc/>
        public override string UriName => "rule-manager";
    }
}
