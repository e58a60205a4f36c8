/*
 * Reads and writes users through short-lived database controllers. Every method opens its own
 * controller from the inherited Settings and ConnectionString, runs one query from the
 * QueryProvider chosen for the configured database, and disposes the controller. Parameters come
 * from UserHelpers, and rows are turned into User objects by UserConverters. Edit is the only
 * method that uses a transaction, so the row update and the password update are committed
 * together.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Users.Converters;
using OBROVIK.DataAccess.Data.Users.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.DataAccess.Data.Users
{
    /// <summary>
    /// Users of the "User" table.
    /// </summary>
    public class UsersDataAccess : BaseDataAccess, IUsersDataAccess
    {
        /// <summary>
        /// The most users the system holds (the import of users stops at the same number).
        /// </summary>
        public const int MaxUsers = 500;

        private readonly QueryProvider queryProvider;

        public UsersDataAccess()
        {
            // Picks the MsSql or Firebird query set through DatabaseFactory from Settings, once
            // per instance. Every method below reads its SQL text from it.
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public IEnumerable<User> Get()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Each row is mapped by ReadUser. The single-row lookups below use UserFrom
                // instead.
                return controller.SelectMultiple(queryProvider.SelectAll, UserConverters.ReadUser);
            }
        }

        public User Get(int userId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.Select(queryProvider.SelectById, UserHelpers.CreateUserIdDbParams(controller, userId), UserConverters.UserFrom);
            }
        }

        public User Get(string login)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Same lookup shape as Get(int), but keyed by the "login" parameter through the
                // SelectObrovikUserByLogin query.
                return controller.Select(queryProvider.SelectObrovikUserByLogin, UserHelpers.CreateLoginDbParams(controller, login), UserConverters.UserFrom);
            }
        }

        /// <summary>
        /// Stores the user; returns the new id.
        /// </summary>
        public int Create(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The CreateNew query returns the new id as a scalar. Convert.ToInt32 turns
                // whatever numeric type the provider gives into an int.
                return Convert.ToInt32(controller.ExecuteScalar(queryProvider.CreateNew, UserHelpers.CreateUserDbParams(controller, user)));
            }
        }

        /// <summary>
        /// Deletes the user by id; returns the number of users deleted.
        /// </summary>
        public int Delete(int userId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.ExecuteNonQuery(queryProvider.Delete, UserHelpers.CreateUserIdDbParams(controller, userId));
            }
        }

        /// <summary>
        /// Updates the user by id, the password only when one is given; returns the number of
        /// users changed.
        /// </summary>
        public int Edit(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The row update and the optional password update share this transaction and are
                // committed together at Commit.
                controller.BeginTransaction();
                var changed = controller.ExecuteNonQuery(queryProvider.Update, UserHelpers.CreateUpdateUserDbParams(controller, user));
                // The password is written only when the first update touched a row and a non-empty
                // password is given. For example, with Pass = "" and an existing id, only one
                // update runs and the stored password stays as it was.
                if (changed > 0 && !string.IsNullOrEmpty(user.Pass))
                {
                    controller.ExecuteNonQuery(
                        queryProvider.UpdatePassword,
                        controller.CreateParameter("password", user.Pass),
                        controller.CreateParameter("userId", user.UserId));
                }

                controller.Commit();
                // Only the first update's count is returned; the password update's count is not
                // added.
                return changed;
            }
        }

        public bool IsMaxUserCountReached()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // True once the stored count reaches MaxUsers. For example, 499 users gives false
                // and 500 gives true.
                return controller.Select(queryProvider.GetObrovikUserCount, UserConverters.GetTotalUserCount) >= MaxUsers;
            }
        }
    }
}
