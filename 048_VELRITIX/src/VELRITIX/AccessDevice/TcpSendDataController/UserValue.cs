/*
 * Holds a user's login and password, with a copy method and an equality check that matches on
 * login alone.
 */
using System;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    public class UserValue
    {
        #region Declarations
        
        public const String NOT_SUPPORTED ="N/A";
        /// <summary>
        /// Both fields start empty with the parameterless constructor; the two-argument constructor
        /// stores its arguments as given, null included.
        /// </summary>
        private String _userLogin= String.Empty;
        private String _userPassword= String.Empty;
        #endregion

        #region Constructors

        public UserValue()
        {
        }
        
        /// <param name="userLogin">userLogin</param>
        /// <param name="userPassword">userPassword</param>
        public UserValue(String userLogin,String userPassword) 
        {
            this._userLogin = userLogin;
            this._userPassword = userPassword;
        }

        #endregion

        #region Property 

        public String UserLogin
        {
            get
            {
                return this._userLogin;
            }
            set
            {
                this._userLogin = value;
            }
        }

        
        public String UserPassword
        {
            get
            {
                return this._userPassword;
            }
            set
            {
                this._userPassword = value;
            }
        }
        #endregion

        /// <summary>
        /// Builds a new instance from the same login and password strings.
        /// </summary>
        public object Clone()
        {
            return new UserValue(_userLogin,_userPassword);
        }

        public bool Equals(object o)
        {
            // Equal only when o is non-null, has exactly this runtime type, and has the same
            // login; passwords are ignored, so ("a","x") equals ("a","y").
            return o != null && o.GetType().Equals( this.GetType() ) && ((UserValue)o).UserLogin.Equals( this._userLogin );
        }
    }
}
