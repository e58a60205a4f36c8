/*
 * Hooks the clustering feature into the host: activation registers the service under the URI
 * segment "clustering" and ServiceName.Clustering, initialization adds the service, data access
 * and log retriever to the container, and shutdown has nothing to release.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Service.Clustering.Services;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Clustering;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;

namespace ClusteringActivation;

/// <summary>
/// Defines the <see cref="ClusteringServiceActivator" />
/// </summary>
class ClusteringServiceActivator : ServiceActivator {
    /// <summary>
    /// Defines the serviceActivatorAssembly
    /// </summary>
    static System.Threading.Tasks.Task serviceActivatorAssembly;

    /// <summary>
    /// Gets the ServiceFeature
    /// </summary>
    public override Feature ServiceFeature => Feature.ClusterServiceSupport;

    /// <summary>
    /// Methods for internal service activation
    /// </summary>
    protected override void ActivateInternal(IDependencyInjection dependencyContainer) {
        // The URI name and service name match those in ClusteringServiceDescriptor, which the
        // controller's route is built from.
        this.RegisterService("clustering", ServiceName.Clustering);
    }

    /// <summary>
    /// methods for internal service initialization
    /// </summary>
    /// <param name="services">The services<see cref="IServiceCollection"/></param>
    protected override void InitializeInternal(IServiceCollection services) {
        // Singletons, so one ClusteringService instance serves all requests; its data access and
        // log retriever dependencies come from the two registrations below, which are also
        // singletons.
        services.AddSingleton<IClusteringService, ClusteringService>();
        services.AddSingleton<IClusteringDataAccess, ClusteringDataAccess>();
        services.AddSingleton<ILogRetriever, LogRetriever>();
    }

    /// <summary>
    /// Methods for internal service cleanup
    /// </summary>
    protected override void ShutdownInternal() { }

}
