/*
 * Wires the gateway device registration feature into the host. Initialization adds the
 * registration service, its data access and the worker service to the container as singletons,
 * each one instance shared by every request. Activation publishes the service under its URI name
 * with three operation types, and shutdown does nothing.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceRegistration;
using VELRITIX.Worker.GatewayDeviceRegistration.Services;
using VELRITIX.Worker.GatewayDeviceRegistration.Services.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.GatewayDeviceRegistration.Services;
using VELRITIX.Service.GatewayDeviceRegistration.Services.Abstract;
using OperationType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace VELRITIX.Service.GatewayDeviceRegistration.Activation
{
    public class GatewayDeviceRegistrationActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.VELRITIXGatewayDeviceRegistration;

        #region ServiceActivator Overrides

        protected override void InitializeInternal(IServiceCollection services)
        {
            // The controller injects this service to turn registration requests into task-manager
            // tasks.
            services.AddSingleton<IGatewayDeviceRegistrationService, GatewayDeviceRegistrationService>();
            services.AddSingleton<IDeviceRegistrationDataAccess, DeviceRegistrationDataAccess>();
            // The worker service is handed to the controller's worker base class, which uses it
            // for the operations the worker runs.
            services.AddSingleton<IGatewayDeviceRegistrationWorkerService, GatewayDeviceRegistrationWorkerService>();

        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The registry advertises the registration, the gateway's posting of device data and
            // the Settings operation.
            RegisterService(
                "gateway-device-registration-service",
                ServiceName.GatewayDeviceRegistrationService,
                new OperationType[]
                {
                    OperationType.GatewayDeviceRegistration,
                    OperationType.SendStatusUpdate,
                    OperationType.Settings
                }
            );
        }

        protected override void ShutdownInternal()
        {
            // Intentionally left empty
        }

        #endregion
    }
}
