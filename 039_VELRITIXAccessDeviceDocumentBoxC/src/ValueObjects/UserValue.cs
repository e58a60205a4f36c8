/*
 * Carries one device user's ID, display name, login name, kana name and, for login use, a
 * password, and can be built from either SOAP user entry type.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using DSMUserList = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;

namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    public class UserValue
    {
        public const string NOT_SUPPORTED = "N/A";

        // User ID
        private string _userID;
        // User Name
        private string _userName;
        // User login name
        private string _userLogin;
        // User Name (Kana)
        private string _userNameKana;
        // User Password
        private string _userPassword;

        public UserValue()
        {
        }

        /// <summary>
        /// Sets only login and password; the other fields stay null.
        /// </summary>
        public UserValue(string userLogin, string userPassword)
        {
            _userLogin = userLogin;
            _userPassword = userPassword;
        }

        public UserValue(string userId, string userName, string userLogin, string userNameKana)
        {
            _userID = userId;
            _userName = userName;
            _userLogin = userLogin;
            _userNameKana = userNameKana;
        }

        /// <summary>
        /// Copies four fields from the USER_INFO entry directly; the password stays null.
        /// </summary>
        public UserValue(USER_INFO user)
        {
            _userID = user.UserID;
            _userName = user.UserName;
            _userLogin = user.UserLoginName;
            _userNameKana = user.UserNameKana;
        }

        /// <summary>
        /// Unlike the USER_INFO constructor, this goes through the properties and turns id into
        /// text with ToString.
        /// </summary>
        public UserValue(DSMUserList.USER_INFORMATION_ENTRY user)
        {
            this.UserName = user.user_name;
            this.UserLogin = user.login_user_name;
            this.UserID = user.id.ToString();
            this.UserNameKana = user.furigana;
        }

        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string UserLogin
        {
            get { return _userLogin; }
            set { _userLogin = value; }
        }

        public string UserNameKana
        {
            get { return _userNameKana; }
            set { _userNameKana = value; }
        }

        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        /// <summary>
        /// The copy leaves out the password, so a cloned user has UserPassword null.
        /// </summary>
        public object Clone()
        {
            return new UserValue(
                _userID,
                _userName,
                _userLogin,
                _userNameKana);
        }

        /// <summary>
        /// Hides rather than overrides object.Equals, so List.Remove and Contains compare by
        /// reference; here equality needs ID, name, login and kana name to match, ignoring the
        /// password. A null argument or a null property on the other value throws.
        /// </summary>
        public bool Equals(object o)
        {
            if (o.GetType().Equals(this.GetType()))
            {
                UserValue object2 = (UserValue)o;

                if (object2.UserID.Equals(this._userID) &&
                    object2.UserName.Equals(this._userName) &&
                    object2.UserLogin.Equals(this._userLogin) &&
                    object2.UserNameKana.Equals(this._userNameKana))
                    return true;

                return false;
            }
            else
                return false;
        }
    }
}
