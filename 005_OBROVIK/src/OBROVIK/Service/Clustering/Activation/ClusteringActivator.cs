/*
 * Hooks the clustering feature into the host. Activation registers the service under the name
 * "clustering", and initialization adds four singleton bindings to the service collection so that
 * each interface resolves to one shared instance. Shutdown has no work to do.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Clustering;
using OBROVIK.Service.Clustering.Services;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;

namespace OBROVIK.Service.Clustering.Activation
{
    internal class ClusteringActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Clustering;

        private static Task _checkAliveClock;

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("clustering", Utility.DomainModel.Service.ServiceName.Clustering);
        }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // A singleton lifetime means the container builds each implementation once and gives
            // the same object to every consumer, so these types must cope with being used
            // concurrently.
            services.AddSingleton<IClusteringService, ClusteringService>();
            services.AddSingleton<IClusteringDataAccess, ClusteringDataAccess>();
            services.AddSingleton<ILogRetriever, LogRetriever>();
            services.AddSingleton<OBROVIK.Utility.Clustering.IInstanceManager, OBROVIK.Utility.Clustering.InstanceManager>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
