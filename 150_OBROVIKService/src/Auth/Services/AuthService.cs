using System;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.Auth.Services
{
    /// <summary>
    /// <see cref="IAuthService"/> reading the signed-in user from the request's identity and the
    /// users from the user store.
    /// </summary>
    public class AuthService : IAuthService
    {
        private readonly IAdUserService _adUserService;
        private readonly Lazy<IUsersDataAccess> _usersDataAccess = IoC.Instance().GetLazy<IUsersDataAccess>();
        private readonly Lazy<ILogger<AuthService>> _logger = IoC.Instance().GetLazy<ILogger<AuthService>>();

        public AuthService(IAdUserService adUserService)
        {
            _adUserService = adUserService;
        }

        public string GetUserLogin(HttpContext context)
        {
            var user = context?.User;

            if (user?.Identity == null || !user.Identity.IsAuthenticated)
            {
                return null;
            }

            return user.Identity.Name ?? user.Claims.FirstOrDefault(c => c.Type == ClaimTypes.Name || c.Type == ClaimTypes.NameIdentifier)?.Value;
        }

        public User GetUserByLogin(string login)
        {
            if (string.IsNullOrWhiteSpace(login))
            {
                return null;
            }

            try
            {
                return _usersDataAccess.Value.Get(login);
            }
            catch (Exception ex)
            {
                _logger.Value?.LogError($"GetUserByLogin(): {ex.Message}");
                throw;
            }
        }
    }
}
