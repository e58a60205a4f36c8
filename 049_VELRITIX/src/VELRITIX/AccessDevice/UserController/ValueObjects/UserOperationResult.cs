using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Contains user operation data.
    /// </summary>
    public class UserOperationResult
    {
        // Member variable to Hold the status.
        private OperationStatusInfo _reason;
        // Member variable to Hold the result.
        private bool _result;
        // Member variable to Hold the login name.
        private string _login;
        // Member variable to Hold the update user flag.
        private bool _isUpdateUser;
        /// <summary>
        /// Ulitity constructor.
        /// </summary>
        internal UserOperationResult(bool result,
                             OperationStatusInfo status,
                             string updatedUserName, bool isUpdateUser = false)
        {
            Reason = status;
            Result = result;
            Login = updatedUserName;
            IsUpdateUser = isUpdateUser;
        }
        /// <summary>
        /// Gets operation status.
        /// </summary>
        public OperationStatusInfo Reason
        {
            get { return _reason; }
            internal set { _reason = value; }
        }

        /// <summary>
        /// Gets operation result.
        /// </summary>
        public bool Result
        {
            get { return _result; }
            internal set { _result = value; }
        }

        /// <summary>
        /// Gets login name.
        /// </summary>
        public string Login
        {
            get { return _login; }
            internal set { _login = value; }
        }

        /// <summary>
        /// Verifies whether a user is updated.
        /// </summary>
        public bool IsUpdateUser
        {
            get { return _isUpdateUser; }
            internal set { _isUpdateUser = value; }
        }
    }
}
