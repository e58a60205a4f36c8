/*
 * Keeps a list of UsersValue entries and answers lookups on it: GetUser by numeric id,
 * IsUserExists by login alone or by login plus auth type, which AddUser uses to skip duplicates.
 * Selection lives in each entry's IsUserSelected flag: PopulateSelectedUsers and
 * SelectSelectedUsers set flags for the ids in another list, and GetSelectedUsers and
 * GetSelectedUsersCount read them back.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public class UsersListValue
    {
        private List<UsersValue> _users;

        public UsersListValue()
        {
            _users = new List<UsersValue>();
        }

        /// <summary>
        /// Stores the given list itself, so caller and this object share it; a null list makes
        /// later calls throw.
        /// </summary>
        public UsersListValue(List<UsersValue> users)
        {
            _users = users;
        }

        public List<UsersValue> Users
        {
            get
            {
                return _users;
            }
        }

        /// <summary>
        /// Returns the first entry whose UserID equals userID converted with Convert.ToInt32, else
        /// null; null converts to 0, and a non-numeric string throws FormatException once the list
        /// is non-empty.
        /// </summary>
        public UsersValue GetUser(String userID)
        {
            UsersValue tempValue = null;
            foreach (UsersValue desuser in _users)
            {
                if (desuser.UserID.Equals(Convert.ToInt32(userID)))
                {
                    tempValue = desuser;
                    break;
                }
            }
            return tempValue;
        }

        public void AddUser(UsersValue user)
        {
            if (!IsUserExists(user))
            {
                _users.Add(user);
            }
        }

        /// <summary>
        /// Only the first entry with the same login counts: the result is true when its
        /// UserAuthType matches too, e.g. stored ("a","Local") against given ("a","Network") gives
        /// false.
        /// </summary>
        public Boolean IsUserExists(UsersValue user)
        {
            Boolean returnValue = false;
            foreach (UsersValue desuser in _users)
            {
                if (desuser.UserLogin.Equals(user.UserLogin))
                {
                    if (!desuser.UserAuthType.Equals(user.UserAuthType))
                    {
                        break;
                    }
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        public Boolean IsUserExists(String userLogin)
        {
            Boolean returnValue = false;
            foreach (UsersValue desuser in _users)
            {
                if (desuser.UserLogin.Equals(userLogin))
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        public UsersListValue GetSelectedUsers()
        {
            UsersListValue selectedUsers = new UsersListValue();

            foreach (UsersValue user in _users)
            {
                if (user.IsUserSelected)
                {
                    selectedUsers.AddUser(user);
                }
            }
            return selectedUsers;
        }

        public void PopulateSelectedUsers(UsersListValue selectedUsers)
        {
            foreach (UsersValue selectedUser in selectedUsers.Users)
            {
                // Every id in selectedUsers must exist here; otherwise GetUser returns null and
                // this assignment throws NullReferenceException.
                GetUser(selectedUser.UserID.ToString()).IsUserSelected = true;
            }
        }

        public void SelectSelectedUsers(UsersListValue selectedUsers)
        {
            foreach (UsersValue selectedUser in selectedUsers.Users)
            {
                GetUser(selectedUser.UserID.ToString()).IsUserSelected = true;
            }
        }

        /// <summary>
        /// Counts flags directly, so it can exceed GetSelectedUsers().Users.Count, which drops
        /// duplicates by login and auth type.
        /// </summary>
        public int GetSelectedUsersCount()
        {
            int count = 0;
            foreach (UsersValue user in _users)
            {
                if (user.IsUserSelected)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
