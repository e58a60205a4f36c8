/*
 * Registers one SnmpTrapService instance as the ISnmpTrapService singleton. On activation it
 * registers the route name "snmp-trap-service" under the system monitor service name, then lets
 * the service start its listener if configuration asks for it.
 */
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;
using VELRITIX.Service.SnmpTrap.Service;
using VELRITIX.Service.SnmpTrap.Service.Abstract;

namespace VELRITIX.Service.SnmpTrap.Activation
{
    public class SnmpTrapServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.SnmpTrapFeature;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<ISnmpTrapService>(new SnmpTrapService());
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("snmp-trap-service", ServiceName.SystemMonitorServiceName);

            // Resolves the same instance registered in InitializeInternal, so the controller and
            // this call share one running state.
            dependencyContainer.Get<ISnmpTrapService>().AutoStart();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
