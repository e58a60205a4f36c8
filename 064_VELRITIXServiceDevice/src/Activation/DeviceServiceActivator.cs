/*
 * Registers the device service's dependencies and then announces the service under its URI name.
 * InitializeInternal adds each device service, data access, filter, worker and logging type to the
 * service collection as a singleton. ActivateInternal registers the service with the device
 * operation types it executes and the application events it receives. ShutdownInternal does
 * nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using static Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.LicensedFeatureSupport.API;
using OBROVIK.Utility.LicensedFeatureSupport.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Device;
using VELRITIX.DataAccess.Data.DeviceRegistration;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Service.Device.Services;
using VELRITIX.Worker.Device.Services;
using VELRITIX.DataAccess.Data.Scep;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.Device.Activation
{
    /// <summary>
    /// Binds the device components to Feature.Devices and lists what the service handles at
    /// registration.
    /// </summary>
    public class DeviceServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Devices;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Every registration here is a singleton, so each interface resolves to one shared
            // instance for the container's lifetime, and implementations must tolerate concurrent
            // requests.
            services.AddSingleton<IDeviceService, DeviceService>();
            services.AddSingleton<IDeviceWorkerService, DeviceWorkerService>();
            services.AddSingleton<IDeviceWorkerDataAccess, DeviceWorkerDataAccess>();
            services.AddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.AddSingleton<IDeviceAlertDataAccess, DeviceAlertDataAccess>();
            services.AddSingleton<IDeviceRegistrationDataAccess, DeviceRegistrationDataAccess>();
            services.AddSingleton<IDeviceFilterService, DeviceFilterService>();
            services.AddSingleton<IScepDataAccess, ScepDataAccess>();
            services.AddSingleton<IDistinguishableLogging, DistinguishableLogging>();
            // The device list worker types are named with their full namespace because no using
            // directive covers VELRITIX.Worker.DeviceList.Services.
            services.AddSingleton<VELRITIX.Worker.DeviceList.Services.IDeviceListWorkerService, VELRITIX.Worker.DeviceList.Services.DeviceListWorkerService>();
        }

        /// <summary>
        /// Registers the service under its descriptor's URI name with the device jobs its
        /// controller (a device worker controller) executes, and the events its event controller
        /// handles.
        /// </summary>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Fifteen operation types are registered. SetDeviceLocation and SetDeviceAssetNumber
            // are the task types the location and asset-number endpoints queue, so leaving one out
            // here would register the service without it.
            var operationTypes = new[]
            {
                OperationType.DevicePropertiesPolling,
                OperationType.GetFunctionalityPolling,
                OperationType.TonerCountersPolling,
                OperationType.TonerCountersPollingForced,
                OperationType.CountersPolling,
                OperationType.CountersPollingForced,
                OperationType.DeviceAlertsPolling,
                OperationType.AlertsPollingForced,
                OperationType.UsbPolling,
                OperationType.SetDeviceLocation,
                OperationType.SetDeviceAssetNumber,
                OperationType.SetDeviceProperties,
                OperationType.UpdateDeviceCertificates,
                OperationType.LoginControllerDeviceInfoPolling,
                OperationType.AuditLogPolling
            };
            // DeviceEventController acts only on ObrovikStarted. TempTaskFinishedEvent, like any
            // other event, is passed to IDistinguishableLogging.
            var events = new[]
            {
                ApplicationEventType.ObrovikStarted,
                ApplicationEventType.TempTaskFinishedEvent
            };

            // The URI name is the one of DeviceServiceDescriptor, which routes the controllers.
            RegisterService("device-service", ServiceName.DeviceService, operationTypes, events);
        }

        /// <summary>
        /// No state is held beyond the container's singletons, so there is nothing to release here.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
