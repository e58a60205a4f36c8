/*
 * Plugs the device registration feature into the service host. The registration step puts the
 * registration, worker and task manager client services into the container as singletons. The
 * activation step announces the service under its name with the two operations it handles.
 * Shutdown does nothing.
 */
using VELRITIX.Service.DeviceRegistration.Services;
using VELRITIX.Service.DeviceRegistration.Services.Abstract;
using VELRITIX.Worker.DeviceRegistration.Services;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Model.Worker;

namespace VELRITIX.Service.DeviceRegistration.Activation
{
    internal class DeviceRegistrationServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.DeviceRegistrationServices;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // As singletons, each interface resolves to one shared instance for the life of the
            // container, including the task manager client that DeviceRegistrationService fetches
            // lazily.
            services.AddSingleton<IDeviceRegistrationService, DeviceRegistrationService>();
            services.AddSingleton<IDeviceRegistrationWorkerService, DeviceRegistrationWorkerService>();
            services.AddSingleton<IRegistrationService, RegistrationService>();

            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("device-registration-service", ServiceName.Device_registration_service,
                new OperationType[] { OperationType.RegisterDevices, OperationType.ValidateDeviceRegistration });
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
