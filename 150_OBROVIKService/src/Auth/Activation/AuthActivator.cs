using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.Service.Auth.Services;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Service.Auth.Activation
{
    /// <summary>
    /// Registers the sign-in of users (<see cref="IAuthService"/>, which the authentication
    /// service's controller and others take) and the directory lookup it asks.
    /// </summary>
    public sealed class AuthActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.AccessUsers;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.TryAddSingleton<IAdUserService, AdUserService>();
            services.TryAddSingleton<IAuthService, AuthService>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
