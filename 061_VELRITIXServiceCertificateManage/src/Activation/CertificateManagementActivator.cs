/*
 * Registers the certificate-management service's dependencies in the dependency-injection
 * container when the hosting activator framework initializes it, and reports the HTTP client as
 * the feature the service needs. Every registration is a singleton, so each consumer shares one
 * instance of each implementation for the container's lifetime, and shutdown does nothing.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Certificate;
using VELRITIX.DataAccess.Data.Device;
using VELRITIX.Service.CertificateManagement.Services;
using VELRITIX.Service.CertificateManagement.Services.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Worker.CertificateManagement.Services.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.Service.CertificateManagement.Activation
{
    public class CertificateManagementActivator : ServiceActivator
    {
        /// <summary>
        /// The base activator reads this to learn which feature the service depends on; here it is
        /// the HTTP client.
        /// </summary>
        public override Feature ServiceFeature => Feature.HttpClient;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.AddSingleton<IZipService, FrameworkZipService>();
            services.AddSingleton<ICertificateDataAccess, CertificateDataAccess>(); 
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>(); 
            services.AddSingleton<IPasswordProtector, PasswordProtector>();
            // The location service and the worker service are named by their full Worker
            // namespace, so the implementations come from there rather than from this service's
            // own Services namespace.
            services.AddSingleton<ICertificateLocationService, VELRITIX.Worker.CertificateManagement.Services.CertificateLocationService>();
            services.AddSingleton<ICertificateManagementService, CertificateManagementService>();
            services.AddSingleton<ICertificateWorkerService, VELRITIX.Worker.CertificateManagement.Services.CertificateWorkerService>();
            services.AddSingleton<IDeviceFilterService, DeviceFilterService>(); 
        }

        /// <summary>
        /// Has no cleanup of its own.
        /// </summary>
        protected override void ShutdownInternal() {
        }
    }
}
