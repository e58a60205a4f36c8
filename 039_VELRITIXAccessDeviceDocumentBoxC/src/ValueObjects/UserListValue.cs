/*
 * Holds users taken from the device's user list responses, unique by login name when added through
 * AddUser, and finds them by login or position. The two response constructors convert each entry
 * to a UserValue and pass it through AddUser, so a repeated login keeps only the first entry.
 * Lookups compare logins case-sensitively and throw if a stored login is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using DSMUserList = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;

namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    public class UserListValue
    {
        // Array of User
        private List<UserValue> _users;

        public UserListValue()
        {
            _users = new List<UserValue>();
        }

        /// <summary>
        /// Keeps the caller's list itself; its entries are not checked for repeated logins.
        /// </summary>
        public UserListValue(List<UserValue> users)
        {
            _users = users;
        }

        /// <summary>
        /// Constructor for WS_Printing user list response
        /// </summary>
        /// <param name="users">USER_INFO_LIST object from getUserListResponse</param>
        public UserListValue(USER_INFO_LIST users)
        {
            _users = new List<UserValue>();

            // Reads UserCount entries from UserInfo, so UserInfo must hold at least that many;
            // e.g. UserCount 3 reads indexes 0 to 2.
            for (int i = 0; i < users.UserCount; i++)
            {
                UserValue user = new UserValue(users.UserInfo[i]);
                this.AddUser(user);
            }
        }

        public UserListValue(DSMUserList.get_user_information_listResponse users)
        {
            _users = new List<UserValue>();

            // Walks the whole user_information array; a null array throws.
            for (int i = 0; i < users.user_information.Length; i++)
            {
                UserValue user = new UserValue(users.user_information[i]);
                this.AddUser(user);
            }
        }

        // List of Users
        public List<UserValue> Users
        {
            get { return _users; }
        }

        /// <summary>
        ///  Just get user data
        /// </summary>
        /// <param name="userLogin"></param>
        /// <returns></returns>
        public UserValue GetUser(string userLogin)
        {
            // Returns the first user whose login matches, or null when none does.
            UserValue user = null;

            foreach (UserValue u in _users)
            {
                if (u.UserLogin.Equals(userLogin))
                {
                    user = u;
                    break;
                }
            }

            return user;
        }

        public UserValue GetUser(int index)
        {
            // Out-of-range indexes throw IndexOutOfRangeException instead of the
            // ArgumentOutOfRangeException the list itself would raise.
            if (index < 0 || index >= _users.Count)
                throw new IndexOutOfRangeException();

            return _users[index];
        }

        public int GetUserIndex(UserValue searchedUser)
        {
            return GetUserIndex(searchedUser.UserLogin);
        }

        public int GetUserIndex(string searchedUserLogin)
        {
            // Gives the position of the first matching login, or -1 when absent; e.g. logins a, b,
            // c searched for c gives 2.
            int userIndex = -1;
            int i = 0;
            
            foreach (UserValue user in _users)
            {
                if (user.UserLogin.Equals(searchedUserLogin))
                {
                    userIndex = i;
                    break;
                }
                ++i;
            }
            
            return userIndex;
        }

        /// <summary>
        /// Add User to list
        /// </summary>
        /// <param name="user"></param>
        public void AddUser(UserValue user)
        {
            // A user whose login is already present is silently dropped, unlike
            // ThumbnailListValue.AddThumbnail, which throws.
            if (!IsUserExists(user))
                _users.Add(user);
        }

        /// <summary>
        ///  Check User Exists
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool IsUserExists(UserValue user)
        {
            bool result = false;

            foreach (UserValue u in _users)
            {
                if (u.UserLogin.Equals(user.UserLogin))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        public bool IsUserExists(string userLogin)
        {
            bool result = false;

            foreach (UserValue u in _users)
            {
                if (u.UserLogin.Equals(userLogin))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Remove User from list
        /// </summary>
        /// <param name="user"></param>
        public bool RemoveUser(UserValue user)
        {
            // List.Remove uses default equality, which is by reference because UserValue.Equals
            // does not override object.Equals, so only the same instance is removed; returns false
            // otherwise.
            return _users.Remove(user);
        }

        public void RemoveAllUser()
        {
            _users.Clear();
        }
    }
}
