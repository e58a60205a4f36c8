/*
 * Wires the SCEP feature into the host. The initialize step registers the SCEP service, its worker
 * and the polling scheduler as singletons. It also adds a zip service and a task manager client
 * only if none is registered yet. The activate step then registers the scep-service endpoint with
 * the operations listed by the SCEP service descriptor.
 */
using VELRITIX.Service.SCEP.Scheduler;
using VELRITIX.Service.SCEP.Scheduler.Abstract;
using VELRITIX.Service.SCEP.Services;
using VELRITIX.Worker.SCEP.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;

namespace VELRITIX.Service.SCEP.Activation
{
    /// <summary>
    /// Registers the SCEP service, its worker service and its polling scheduler, and the
    /// service under scep-service with the operations its worker runs.
    /// </summary>
    public class SCEPServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.SCEP;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<ISCEPService, SCEPService>();
            services.AddSingleton<ISCEPWorkerService, SCEPWorkerService>();
            services.AddSingleton<IScepPollingScheduler, ScepPollingScheduler>();
            // TryAdd keeps any implementation registered earlier by another activator, so these
            // two act only as defaults.
            services.TryAddSingleton<IZipService, FrameworkZipService>();
            services.TryAddSingleton<ITaskManagerClient, TaskManagerClient>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The descriptor's operations are copied into a new array before being passed to
            // RegisterService.
            RegisterService("scep-service", ServiceName.SCEPServiceFramework, new List<OperationType>(new SCEPServiceDescriptor().Operations).ToArray());
        }

        /// <summary>
        /// Shutdown has nothing to release.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
