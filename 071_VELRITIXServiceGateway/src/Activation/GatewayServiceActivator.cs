/*
 * Registers the gateway service's dependencies in the DI container and, on activation, registers
 * the service under its name along with the application events it listens to. GatewayService,
 * GatewayDataAccess and AgentInformationManager are added as singletons, and a TaskManagerClient
 * is added only if none is registered yet. Shutdown does nothing.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Gateway;
using VELRITIX.Service.Gateway.Service;
using VELRITIX.Service.Gateway.Service.Abstract;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Gateway.Activation
{
    public class GatewayServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature
        {
            get
            {
                return Feature.GatewayService;
            }
        }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Singleton registrations mean each interface resolves to one shared instance for the
            // container's lifetime, so these implementations must tolerate concurrent callers.
            services.AddSingleton<IGatewayService, GatewayService>();
            services.AddSingleton<IGatewayDataAccess, GatewayDataAccess>();
            services.AddSingleton<IAgentInformationManager, AgentInformationManager>();
            // GatewayService takes the task manager client; the task manager's module adds it only
            // where that module runs.
            services.TryAddSingleton<ITaskManagerClient, TaskManagerClient>();

        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // SingleSignOn is the only event type subscribed here, and it is the only one that
            // GatewayController.HandleNotifyEventRequest acts on.
            var eventsToListen = new[] { ApplicationEventType.SingleSignOn };
            RegisterService("obrovik-gateway-service", ServiceName.GatewayService, eventsToListen);
        }


        protected override void ShutdownInternal()
        {
        }


    }
}
