/*
 * Wires the device registration feature into the host. It registers the registration, worker,
 * registration-helper and task manager client implementations in the service collection, then
 * announces the service under its name together with the two operation types it handles. Both
 * steps are overrides of ServiceActivator hooks, and the shutdown hook does nothing.
 */
using VELRITIX.Service.DeviceRegistration.Services;
using VELRITIX.Service.DeviceRegistration.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceInformation;
using VELRITIX.Utility.DomainModel.DeviceManagement;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using VELRITIX.Worker.DeviceRegistration.Services;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.v2;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System.Security.Claims;

namespace DeviceRegistrationHost
{
    internal class DeviceRegistrationActivator : ServiceActivator
    {
        /// <summary>
        /// The feature value is fixed, so every instance of this activator reports
        /// DeviceRegistration.
        /// </summary>
        public override Feature ServiceFeature => Feature.DeviceRegistration;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Each registration is a singleton, so one instance serves every consumer for the
            // container's lifetime and must not hold per-request state.
            services.AddSingleton<IDeviceRegistrationService, DeviceRegistrationService>();
            services.AddSingleton<IDeviceRegistrationWorkerService, DeviceRegistrationWorkerService>();
            services.AddSingleton<IRegistrationService, RegistrationService>();
            // The task manager client is registered here as well, so it can be resolved alongside
            // the services above.
            services.AddSingleton <ITaskManagerClient, TaskManagerClient>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Announces the registration and unregistration operations that the controller
            // schedules and its worker runs, so other operation types are not routed to this service.
            RegisterService("device-registration-service", ServiceName.DeviceRegistration, new OperationType[]
            {
                OperationType.DeviceRegistration,
                OperationType.DeviceUnregistration,
            });
        }

        /// <summary>
        /// There is no teardown, and this activator releases nothing registered in
        /// InitializeInternal.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
