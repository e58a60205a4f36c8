using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Users.Models;
using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.Service.Users.Service
{
    /// <summary>
    /// The user accounts of the system.
    /// </summary>
    public interface IUserService
    {
        IEnumerable<User> GetUsers();

        User GetUserById(int userId);

        /// <summary>
        /// Stores a new user after checking the password; returns the new id.
        /// </summary>
        int CreateUser(User user);

        /// <summary>
        /// Updates the user (the password too when one is given); true when it was changed.
        /// </summary>
        bool UpdateUser(User user);

        /// <summary>
        /// Deletes the users; returns the ones deleted.
        /// </summary>
        List<UserBaseInfo> DeleteUsers(int[] userIds);

        /// <summary>
        /// Unlocks the users; returns the ones unlocked.
        /// </summary>
        List<UserBaseInfo> UnlockUsers(int[] userIds);

        bool IsMaxUserCountReached();

        /// <summary>
        /// True when a user with the login exists other than the user with userId (if given).
        /// </summary>
        bool IsUserExist(string login, int? userId = null);
    }
}
