using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Stored user accounts.
    /// </summary>
    public interface IUsersDataAccess
    {
        /// <summary>
        /// All user accounts.
        /// </summary>
        IEnumerable<User> Get();

        /// <summary>
        /// The account with the id, or null.
        /// </summary>
        User Get(int userId);

        /// <summary>
        /// The account with the login, or null.
        /// </summary>
        User Get(string login);

        /// <summary>
        /// Stores a new account; returns its id.
        /// </summary>
        int Create(User user);

        /// <summary>
        /// Updates the account; returns the number of rows changed.
        /// </summary>
        int Edit(User user);

        int Delete(int userId);

        /// <summary>
        /// True when no further account may be created.
        /// </summary>
        bool IsMaxUserCountReached();
    }
}
