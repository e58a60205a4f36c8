using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.Service.Users.Service;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Service.Users.Activation
{
    /// <summary>
    /// User service activator
    /// </summary>
    public sealed class UserActivator : ServiceActivator
    {
        /// <summary>
        /// User Service Feature
        /// </summary>
        public override Feature ServiceFeature => Feature.AccessUsers;

        /// <summary>
        /// Initialize internal
        /// </summary>
        /// <param name="services">Service Collection</param>
        protected override void InitializeInternal(IServiceCollection services)
        {
            // Both are singletons, so UserService and UsersDataAccess are shared by all requests
            // and must not hold per-request state.
            services.AddSingleton<IUserService, UserService>();
            // IUsersDataAccess is registered after IUserService; this order is fine because the
            // container resolves dependencies when the service is first requested, not when it is
            // registered.
            services.AddSingleton<IUsersDataAccess, UsersDataAccess>();
        }

        /// <summary>
        /// Shutdown internal
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
