using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Contails collection of user values.
    /// </summary>
    public class UserListValue
    {
        // Member variable to Hold the users.
        private List<UserValueFull> _users;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UserListValue()
        {
            _users = new List<UserValueFull>();
        }
        /// <summary>
        /// Initializes object with user list.
        /// </summary>
        /// <param name="users">User list</param>
        public UserListValue(List<UserValueFull> users)
        {
            // Keeps the given list itself, so changes made through this object are seen by the
            // caller's list. A null list makes later lookups throw.
            _users = users;
        }

        /// <summary>
        /// Initializes object with user list.
        /// </summary>
        /// <param name="users">User list</param>
        public UserListValue(Dictionary<int, UserValueFull> users)
        {
            _users = new List<UserValueFull>();
            foreach (KeyValuePair<int, UserValueFull> entry in users)
            {
                _users.Add(entry.Value);
            }
        }

        /// <summary>
        /// Returns list of users.
        /// </summary>
        public List<UserValueFull> Users
        {
            get { return _users; }
            set { _users = value; }
        }

        /// <summary>
        /// Gets user value from list.
        /// </summary>
        /// <param name="userLogin">User login name.</param>
        /// <returns>UserValue.</returns>
        public UserValue GetUser(string userLogin)
        {
            UserValue foundUser = null;

            // Login comparison is case-sensitive and returns the first match, or null when none
            // matches.
            foreach (UserValue user in _users)
            {
                if (user.UserLogin.Equals(userLogin))
                {
                    foundUser = user;
                    break;
                }
            }
            return foundUser;
        }

        /// <summary>
        /// Gets user using indexing.
        /// </summary>
        /// <param name="index">index value.</param>
        /// <returns>UserValue.</returns>
        public UserValue GetUser(int index)
        {
            // Throws IndexOutOfRangeException rather than ArgumentOutOfRangeException for an index
            // outside 0..Count-1.
            if (index < 0 || index >= _users.Count)
            {
                throw new IndexOutOfRangeException();
            }

            return _users[index];
        }

        /// <summary>
        /// Gets user index.
        /// </summary>
        /// <param name="searchedUser">Searched user.</param>
        /// <returns>index value.</returns>
        public int GetUserIndex(UserValue searchedUser)
        {
            return GetUserIndex(searchedUser.UserLogin);
        }

        /// <summary>
        /// Gets user index.
        /// </summary>
        /// <param name="searchedUserLogin">Searched user login name.</param>
        /// <returns>index value.</returns>
        public int GetUserIndex(string searchedUserLogin)
        {
            // Returns -1 when the login is not found; the first match wins if logins repeat.
            int searchIndex = -1;
            int orderIndex = 0;

            foreach (UserValueFull user in _users)
            {
                if (user.UserLogin.Equals(searchedUserLogin))
                {
                    searchIndex = orderIndex;
                    break;
                }

                orderIndex++;
            }

            return searchIndex;
        }

        /// <summary>
        /// Adds user to list.
        /// </summary>
        /// <param name="user">UserValueFull</param>
        /// <exception cref="ArgumentException">user is already in the list</exception>
        public void AddUser(UserValueFull user)
        {
            // A duplicate is one with the same login and auth type; the domain name is ignored
            // here.
            if (!IsUserExists(user))
            {
                _users.Add(user);
                return;
            }

            throw new ArgumentException("exc_add_to_list");
        }

        /// <summary>
        /// Checks whether a specific user is in the list.
        /// </summary>
        /// <param name="user">UserValue.</param>
        /// <returns></returns>
        public bool IsUserExists(UserValue user)
        {
            bool isFound = false;

            foreach (UserValue userEntry in _users)
            {
                if (userEntry.UserLogin.Equals(user.UserLogin) &&
                    userEntry.UserAuthType.Equals(user.UserAuthType))
                {
                    isFound = true;
                    break;
                }
            }
            return isFound;
        }

        /// <summary>
        /// Checks whether a specific user is in the list.
        /// </summary>
        /// <param name="userLogin">Login name.</param>
        /// <param name="userAuthType">Authentication type.</param>
        /// <param name="userDomainName">Domain name</param>
        /// <returns></returns>
        public bool IsUserExists(string userLogin, string userAuthType, string userDomainName)
        {
            bool isFound = false;

            foreach (UserValue userEntry in _users)
            {
                // This overload also requires the domain name to match, so it can report false
                // where the two-field check reports true.
                if (userEntry.UserLogin.Equals(userLogin) &&
                    userEntry.UserAuthType.Equals(userAuthType) && userEntry.UserDomainName.Equals(userDomainName))
                {
                    isFound = true;
                    break;
                }
            }
            return isFound;
        }

        /// <summary>
        /// Removes user from the list.
        /// </summary>
        /// <param name="user">UserValueFull.</param>
        /// <returns>True if it succeeded; otherwise false.</returns>
        public bool RemoveUser(UserValueFull user)
        {
            // Removes by List.Remove equality, not by login, so a separate object with the same
            // login may not be removed.
            return _users.Remove(user);
        }
    }
}
