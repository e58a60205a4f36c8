using VELRITIX.Service.OptionalFunctions.Service;
using VELRITIX.Service.OptionalFunctions.Service.Abstract;
using VELRITIX.Worker.OptionalFunctions.Service.Abstract;
using VELRITIX.Worker.OptionalFunctions.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Device.Activation
{
    /// <summary>
    /// Wires the optional-functions service and worker into the container when the
    /// OptionalFunctions feature is in use.
    /// </summary>
    public sealed class OptionalFunctionActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.OptionalFunctions;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Both services are singletons, so one instance is shared by all callers and must not
            // keep per-request state.
            services.AddSingleton<IOptionalFunctionsService, OptionalFunctionsService>();
            
            services.AddSingleton<IOptionalFunctionWorkerService, OptionalFunctionWorkerService>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Registers the service under "optional-functions-service" with the status query and
            // status task operation types and the list and activation its worker runs; a type left
            // out here is not routed to this service.
            RegisterService("optional-functions-service",ServiceName.OptionalFunctions, OperationType.GetOptionalFunctionsStatus,
                OperationType.OptionalFunctionsStatus, OperationType.GetListOF, OperationType.ActivateOF);
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
