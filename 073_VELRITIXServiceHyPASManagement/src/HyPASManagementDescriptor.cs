/*
 * Describes one application service to a service registry by overriding the base descriptor's
 * members with fixed values: a hyphenated URI name, a ServiceName enum value and six operation
 * types.
 */
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.HyPASManagement
{
    public sealed class HyPASManagementDescriptor
        : ApplicationServiceDescriptor
    {
        /// <summary>
        /// Fixed string literal, distinct from the enum-based Name below; every access returns the
        /// same value.
        /// </summary>
        public override string UriName
            => "hypas-applications-service";

        /// <summary>
        /// These members are expression-bodied, so Operations below builds a new array on each
        /// access rather than returning one shared instance.
        /// </summary>
        public override OBROVIK.Utility.DomainModel.Service.ServiceName Name
            => OBROVIK.Utility.DomainModel.Service.ServiceName.HyPASApplicationsService;

        /// <summary>
        /// The operations the service schedules; its controller, a HyPAS worker, executes them.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<OBROVIK.Utility.DomainModel.Service.OperationType> Operations
            => new[]
            {
                OBROVIK.Utility.DomainModel.Service.OperationType.HyPasInstall,
                OBROVIK.Utility.DomainModel.Service.OperationType.HyPasUpgrade,
                OBROVIK.Utility.DomainModel.Service.OperationType.HyPasActivate,
                OBROVIK.Utility.DomainModel.Service.OperationType.HyPasDeactivate,
                OBROVIK.Utility.DomainModel.Service.OperationType.HypasDeactivateAndUninstall,
                OBROVIK.Utility.DomainModel.Service.OperationType.HyPasRefresh,
            };
    }
}
