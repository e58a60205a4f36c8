/*
 * Reads, looks up and adds users in a device's user table over SNMP, branching on whether the
 * model type is WC1. For WC1 every slot from 1 to MaxUsers is addressed directly, and a per-slot
 * in-use flag tells real users from empty ones. Other models expose the table through a window of
 * UserInnerMax rows that begins at a device-held start index, so absolute indexes go through
 * RecalculateUserIndex, which moves the window and returns a window-relative index; InitIndexing
 * must run first to load the window size. Login lookups on those models write the login to a
 * device key and read back the matching index.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.UserController.SNMP.Operators
{
    internal class UserListOp : UserOperator
    {
        private static readonly Lazy<ILogger<UserListOp>> lazyLogger =
            IoC.Instance().GetLazy<ILogger<UserListOp>>();

        private static ILogger<UserListOp> Log => lazyLogger.Value;

        private UserModel _userModel;
        /// <summary>
        /// Window size read by InitIndexing; stays -1 for WC1.
        /// </summary>
        private int _userInnerMax = -1;
        /// <summary>
        /// Last known start index of the device window, refreshed from the device by
        /// RecalculateUserIndex.
        /// </summary>
        private int _currentInnerIndex = 1;
        public int CurrentInnerIndex => _currentInnerIndex;

        public UserListOp(UserModel userModel, Dictionary<string, string> mibDictionary) : base(mibDictionary)
        {
            _userModel = userModel;
        }

        public void InitIndexing()
        {
            if (_userModel.ModelType.Equals("WC1"))
            {
                return;
            }
            _userInnerMax = SendGetIntMessage(USER_LIST_INDEX_MAX);
            // A reply of -1 is treated as a failed read and raises InvalidOperationException, so
            // no paging runs with an unknown window size.
            if (_userInnerMax != -1)
            {
                return;
            }
            throw new InvalidOperationException();
        }
        
        public List<UserValue> GetUserList()
        {
            List<UserValue> userList = new List<UserValue>();

            int usersCount;
            if (_userModel.ModelType.Equals("WC1"))
            {
                usersCount = _userModel.MaxUsers;
            }
            else
            {
                usersCount = GetUserCount();
            }
            // Each absolute index is passed to GetUserValue, which may move the device window; on
            // WC1, unused slots come back null and are added to the list as null.
            for (int i = 1; i <= usersCount; i++)
            {
                UserValue value = GetUserValue(i);
                userList.Add(value);
            }

            return userList;
        }
        public int GetUsersCount()
        {
            int usersCount;
            if (_userModel.ModelType.Equals("WC1"))
            {
                usersCount = _userModel.MaxUsers;
            }
            else
            {
                usersCount = GetUserCount();
            }
            return usersCount;
        }
        /// <summary>
        /// Counts only slots flagged as in use, probing each slot from 1 to the slot count from GetUsersCount.
        /// </summary>
        public int GetRealUserCountWC1()
        {
            int usersCount;
            usersCount = GetUsersCount();
            int realCount = 0;
            for (int i = 1; i <= usersCount; i++)
            {
                if (IsUserUsed(i))
                {
                    realCount++;
                }
            }
            return realCount;
        }

        
        public UserValueFull GetUserValue(int index)
        {
            UserValueFull value = null;
            // Converts the absolute index first, so the fields are read from the row the device
            // window now exposes; on WC1 it returns null for a slot whose in-use flag is not 1.
            index = RecalculateUserIndex(index);
            if (_userModel.ModelType.Equals("WC1"))
            {
                if (IsUserUsed(index))
                {
                    value = GetUser(index);
                }
            }
            else
            {
                value = GetUser(index);
            }
            return value;
        }

        public string GetUserLogin(int index)
        {
            if (!_userModel.IsLoginSupported())
            {
                return "N/A";
            }

            return SendGetMessage(USER_LOGIN, index);
        }

        public UserValueFull GetUser(int index)
        {
            // Fields the model does not support get placeholders, N/A for strings and -1 for
            // integers, and the password is always returned empty rather than read.
            string userLogin = _userModel.IsLoginSupported()
                ? SendGetMessage(USER_LOGIN, index) : "N/A";
            string name = _userModel.IsNameSupported()
                ? SendGetMessage(USER_NAME, index) : "N/A";
            string password = string.Empty;
            string userEmail = _userModel.IsEmailSupported()
                ? SendGetMessage(USER_EMAIL, index) : "N/A";
            string domainName = _userModel.IsDomainNameSupported()
                ? SendGetMessage(USER_DOMAIN_NAME, index) : "N/A";
            string authType = _userModel.IsAuthTypeSupported()
                ? SendGetMessage(USER_AUTHENTICATION_TYPE, index) : "N/A";
            int groupId = _userModel.IsGroupIdSupported()
                ? SendGetIntMessage(USER_GROUP_ID, index) : -1;
            int authority = _userModel.IsAuthoritySupported()
                ? SendGetIntMessage(USER_AUTHORITY, index) : -1;
            string userCode = _userModel.IsAccountCodeSupported()
                ? SendGetMessage(USER_ACCOUNT_CODE, index) : "N/A";
            string cloudUserName = _userModel.IsCloudUserNameSupported()
                ? SendGetMessage(CLOUD_USER_NAME, index) : "N/A";
            string userKana = _userModel.IsNameKanaSupported()
                ? SendGetMessage(USER_NAME_KANA, index) : "N/A";
            int isLDAPUser = _userModel.IsLDAPEnabledSupported()
                ? SendGetIntMessage(USER_IS_LDAP_ENABLED, index) : -1;

            return new UserValueFull(name, userLogin, password, userEmail, domainName, authType, groupId, authority, userCode, userKana, isLDAPUser, cloudUserName);
        }
        
        private bool IsUserUsed(int index)
        {
            // A slot counts as used only when its check value is exactly 1.
            return SendGetIntMessage(USER_ID_CHECK, index) == 1;
        }

        public bool IsUserExists(string login)
        {
            bool isUserExists = false;
            if (!_userModel.ModelType.Equals("WC1"))
            {
                // The set selects the login on the device; if it fails the user is reported
                // missing, otherwise an index above 0 confirms it.
                isUserExists = SendSetMessage(USER_LIST_LOGIN_TO_INDEX_SET, login);
                if (isUserExists)
                {
                    isUserExists = SendGetIntMessage(USER_LIST_LOGIN_TO_GET_INDEX) > 0;
                }
            }
            else
            {
                int usersCount = GetUsersCount();

                // WC1 has no lookup key, so used slots are scanned in order and the first exact,
                // case-sensitive login match ends the search.
                for (int i = 1; i <= usersCount; i++)
                {
                    if (IsUserUsed(i))
                    {
                        string tmpLogin = SendGetMessage(USER_LOGIN, i);
                        if (!string.IsNullOrEmpty(tmpLogin))
                        {
                            if (login.Equals(tmpLogin))
                            {
                                isUserExists = true;
                                break;
                            }
                        }
                    }

                }
            }
            return isUserExists;
        }

        public int GetUserIndex(string login)
        {
            int login_index = -1;

            if (!_userModel.ModelType.Equals("WC1"))
            {
                if (SendSetMessage(USER_LIST_LOGIN_TO_INDEX_SET, login))
                {
                    int user_tmp_index = SendGetIntMessage(USER_LIST_LOGIN_TO_GET_INDEX);
                    // The returned index is window-relative after the window is moved to the
                    // user's row, so it suits an immediate read or write; on WC1 the absolute slot
                    // is returned instead.
                    user_tmp_index = RecalculateUserIndex(user_tmp_index);
                    login_index = user_tmp_index;
                }
                else
                {
                    login_index = -1;
                }
            }
            else
            {
                int usersCount = GetUsersCount();

                for (int i = 1; i <= usersCount; i++)
                {
                    if (IsUserUsed(i))
                    {
                        string tmpLogin = SendGetMessage(USER_LOGIN, i);
                        if (!string.IsNullOrEmpty(tmpLogin))
                        {
                            if (login.Equals(tmpLogin))
                            {
                                login_index = i;
                                break;
                            }
                        }
                    }
                }

            }
            return login_index;
        }

        public int UserInnerMax => _userInnerMax;

        public int RecalculateUserIndex(int index)
        {
            if (_userModel.ModelType.Equals("WC1"))
            {
                return index;
            }

            Log.LogInformation("UserListOp.RecalculateUserIndex(): Needed index = {0}", index);
            // first index of the table which contains the index
            int needed_table_number = ((index - 1) / this._userInnerMax) * this._userInnerMax + 1;
            // The start index is read from the device on each call and set only when it differs,
            // so the cached value never decides alone.
            _currentInnerIndex = SendGetIntMessage(USER_LIST_START_INDEX);
            if (needed_table_number != _currentInnerIndex)
            {
                SendSetMessage(USER_LIST_START_INDEX, needed_table_number);
                _currentInnerIndex = needed_table_number;
            }

            index = index - needed_table_number + 1;

            Log.LogInformation("UserListOp.RecalculateUserIndex(): Table index = {0}, current table index = {1}, returned index = {2}",
                needed_table_number, _currentInnerIndex, index);
            
            return index;
        }

        public void ReinitializeUserIndex()
        {
            if (_userModel.ModelType.Equals("WC1"))
            {
                return;
            }
            Log.LogInformation("UserListOp.RecalculateUserIndex(): Reinit contact index to 1");
            // Moves the device window back to the first row and updates the cached start to match.
            SendSetMessage(USER_LIST_START_INDEX, 1);
            _currentInnerIndex = 1;
        }
        
        public int AddUser(UserValue user)
        {
            int nextUserId = GetNextUserIndex();
            // The absolute index is kept for the caller, while the window-relative one addresses
            // the login write.
            int returningIndex = nextUserId;
            nextUserId = RecalculateUserIndex(nextUserId);
            Log.LogInformation("UserListOp.RecalculateUserIndex(): nextUserId = {0}", nextUserId);
            
            if (!SendSetMessage(USER_LOGIN, user.UserLogin, nextUserId))
            {
                // When the login write fails, a lookup by login decides between the already-exists
                // error, which carries the login as a format parameter, and a general login-write
                // failure.
                if (CheckIfUserExsistsOnDevice(user))
                {
                    UserOperatorException userOperatorException = new UserOperatorException(OperationStatusInfo.Error_HpaAdd_UserOperator_UserNameIsAlreadyUser);
                    userOperatorException.AddFormatParams(user.UserLogin);
                    throw userOperatorException;
                }
                throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditLoginFails);
            }
            return returningIndex;
        }
        public bool CheckIfUserExsistsOnDevice(UserValue user)
        {
            // An index of 0 or below means not found; a device index of 0 stays 0 through
            // RecalculateUserIndex, because (0 - 1) / size truncates to 0 and the window start
            // becomes 1.
            return GetUserIndex(user.UserLogin) > 0;
        }
        public int GetMaximunAllowedUsers()
        {
            return SendGetIntMessage(USER_LIST_COUNTER_MAX);
        }
    }
}
