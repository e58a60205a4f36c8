using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Active Directory user lookups for the authentication service: a login that is no account
    /// of the program may be a directory user.
    /// </summary>
    public interface IAdUserService
    {
        /// <summary>
        /// The directory user of the login as a user of the program, or null when there is none.
        /// </summary>
        User GetUser(string login);

        /// <summary>
        /// Whether the directory accepts the password of the login.
        /// </summary>
        bool ValidateUser(string login, string password);
    }
}
