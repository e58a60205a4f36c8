using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.SmartDiscovery;
using VELRITIX.Service.SmartDiscovery.Service;
using VELRITIX.Service.SmartDiscovery.Service.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.SmartDiscovery.Activation
{
    /// <summary>
    /// Provides activation code of the Discovery API Service
    /// </summary>
    public class SmartDiscoveryActivator : ServiceActivator
    {
        #region Public Properties

        /// <summary>
        /// Gets the <see cref="Feature"/> this instance is linked to
        /// </summary>
        public override Feature ServiceFeature
        {
            get { return Feature.SmartDiscovery; }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Activates the instance
        /// </summary>
        /// <param name="dependencyContainer">The <see cref="IDependencyInjection"/> to activate with</param>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // This array has to match the cases handled in the controller's switch; any other
            // event type that gets subscribed ends up in the unsupported branch.
            var events = new ApplicationEventType[] { ApplicationEventType.MaintenanceStart, ApplicationEventType.TempTaskFinished };

            // The route name given here is the string used to register the service, so changing it
            // changes how the service is addressed.
            RegisterService("smart-discovery", ServiceName.SmartDiscovery,  events);
        }

        /// <summary>
        /// Initializes the instance
        /// </summary>
        /// <param name="services">The services of the controller</param>
        protected override void InitializeInternal(IServiceCollection services)
        {
            // Both are singletons, so one service instance serves every event and any state it
            // keeps lasts across requests.
            services.AddSingleton<ISmartDiscoveryService, SmartDiscoveryService>();
            services.AddSingleton<ISmartDiscoveryDataAccess, SmartDiscoveryDataAccess>();
        }

        /// <summary>
        /// Shuts down the instance
        /// </summary>
        protected override void ShutdownInternal() 
        { }

        #endregion Protected Methods
    }
}
