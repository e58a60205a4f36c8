/*
 * Wires the discovery manager into the service framework in two phases. InitializeInternal adds
 * IDiscoveryManager to the service collection as a singleton built from DiscoveryManager, so one
 * instance serves every caller. ActivateInternal runs after all services are registered. It
 * registers the discovery service under both a string name and a ServiceName value, along with the
 * new-resource, has-version and task-finished events that are suppressed during a service-down
 * notification. ShutdownInternal does nothing.
 */
using VELRITIX.Manager.Discovery.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;


namespace VELRITIX.Manager.Discovery.Activation
{
    /// <summary>
    /// The DiscoveryActivator class. Implements Initialize, Activate and Shutdown methods to initialize,
    /// Activate and shutdown ServiceActivator.
    /// </summary>
    public class DiscoveryActivator : ServiceActivator
    {
        /// <summary>
        /// Gets ServiceFeature
        /// </summary>
        public override Feature ServiceFeature
        {
            // A constant: every instance of this activator reports the DiscoveryManager feature,
            // whatever phase it is in or whatever services it has registered.
            get { return Feature.DiscoveryManager; }
        }

        /// <summary>
        /// Initializes all the services during boot process
        /// Called by Composition Root
        /// </summary>
        /// <param name="services"></param>
        protected override void InitializeInternal(IServiceCollection services)
        {
            /*
             * [1] register services which is provided by this service
             */
            services.AddSingleton<IDiscoveryManager, DiscoveryManager>();
        }

        /// <summary>
        /// Activates all the components during boot process and after all services are
        /// registered
        /// </summary>
        /// <param name="dependencyContainer">Resolver object to get all registered service objects</param>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            /*
             * [1] register events which needs to be suppressed during service down notification
             */
            ApplicationEventType[] suppressEvents =
            {
              ApplicationEventType.DISCOVERY_NEW_RESOURCE,
              ApplicationEventType.DISCOVERY_HASVERSION,
              // The end of a task, which its controller takes up for the discovery tasks.
              ApplicationEventType.TaskFinished
            };

            /*
             * [2] RegisterService
             */
            RegisterService("discovery-service", ServiceName.DiscoveryService, suppressEvents);
        }

        /// <summary>
        /// Called during shutdown; there are no resources to release.
        /// </summary>
        protected override void ShutdownInternal()
        {

        }
    }
}
