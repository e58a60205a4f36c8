/*
 * Registers the job accounting feature's services in the dependency injection container: the
 * manager service, worker service, data access, converter and file storage are each added as
 * singletons, so every consumer shares one instance. Shutdown has nothing to release.
 */
using VELRITIX.Manager.JobAccounting.Services;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.JobAccounting;
using VELRITIX.Worker.JobAccounting.Helpers;
using VELRITIX.Worker.JobAccounting.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;

namespace JobAccountingActivation
{
    internal class JobAccountingServiceActivator : ServiceActivator
    {
        /// <summary>
        /// Ties these registrations to the JobAccounting feature.
        /// </summary>
        public override Feature ServiceFeature => Feature.JobAccounting;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IJobAccountingService, JobAccountingService>();            
            services.AddSingleton<IJobAccountingWorkerService, JobAccountingWorkerService>();
            services.AddSingleton<IJobAccountingDataAccess, JobAccountingDataAccess>();
            services.AddSingleton<IMsteConverter, MsteConverter>();
            services.AddSingleton<IFileStorage, FileStorage>();
        }

        /// <summary>
        /// Left empty because the activator itself holds no state that needs releasing.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }        
    }

}
