using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.Service.Auth.Services.Abstract
{
    /// <summary>
    /// Who the user of a request is.
    /// </summary>
    public interface IAuthService
    {
        /// <summary>
        /// The login of the user signed in for the request, or null when none is.
        /// </summary>
        string GetUserLogin(HttpContext context);

        /// <summary>
        /// The stored user of the login, or null when there is none.
        /// </summary>
        User GetUserByLogin(string login);
    }
}
