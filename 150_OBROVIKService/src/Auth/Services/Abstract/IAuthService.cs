using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.Service.Auth.Services.Abstract
{
    /// <summary>
    /// Who the user of a request is, and the steps of a login.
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

        /// <summary>
        /// Whether the request comes from this machine.
        /// </summary>
        bool CheckIfLocalCaller(HttpContext context);

        /// <summary>
        /// Whether no user is stored yet: then a caller on this machine makes the first
        /// administrator by signing in.
        /// </summary>
        bool IsFirstLogin();

        /// <summary>
        /// The stored user of the login, else its directory user, else null.
        /// </summary>
        User GetUser(string login);

        /// <summary>
        /// Whether the login failed too many times in a row lately to be tried now.
        /// </summary>
        bool CheckConseclusiveLogins(string login);

        /// <summary>
        /// Whether the password is the login's.
        /// </summary>
        bool ValidateUser(string login, string password);

        /// <summary>
        /// Counts a failed login of the user and locks a stored account at the limit; true when it
        /// locked it.
        /// </summary>
        bool LockUserIfNecessary(User user);

        /// <summary>
        /// Why the user has to change the password before signing in; NoChanges when not.
        /// </summary>
        PasswordChangeReason ChangePasswordRequiredBy(User user);

        /// <summary>
        /// Stores the new password of the login, checked against the password policy (a
        /// UserPasswordValidationException tells why it is refused).
        /// </summary>
        void ChangePassword(ChangePasswordRequest request);

        /// <summary>
        /// Stores the first user, an administrator with the login and the new password (checked as
        /// in <see cref="ChangePassword"/>); null when a user is stored already.
        /// </summary>
        User CreateFirstUser(ChangePasswordRequest request);

        /// <summary>
        /// Signs the user in for this request and the following ones.
        /// </summary>
        void SignIn(HttpContext context, User user);
    }
}
