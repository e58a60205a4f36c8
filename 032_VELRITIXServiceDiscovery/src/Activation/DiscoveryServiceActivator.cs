/*
 * Wires the discovery service into the host's activation lifecycle. Of the overridden hooks, only
 * activation does any work: it registers the service under the Device service name with two
 * operation types.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Constants;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Discovery.Activation
{
    public class DiscoveryServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Service;
        protected override void InitializeInternal(IServiceCollection services) {}
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Both operation types go into one array, so a single registration covers
            // miscellaneous and device-discovery operations.
            OperationType[] operationTypes = { OperationType.Misc, OperationType.DiscoveryOfJalrovikDevices };
            // This name matches the route on DiscoveryServiceController.
            RegisterService("device-discovery-service", ServiceName.Device, operationTypes);
        }
        protected override void ShutdownInternal() {}
    }
}
