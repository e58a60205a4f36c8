using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Contains the event arguments of an event raised by the activated IUserController object in the
    /// user controller module.
    /// </summary>
    public class UserControllerResult
    {

        #region Event Names
        /// <summary>
        /// Event names are kept as plain strings, so subscribers must match them exactly, spelling
        /// included.
        /// </summary>
        public const string USER_CONTROLLER_RESULT = "USER_CONTROLLER_RESULT";
        public const string USER_CONTROLLER_CANCLE_EVENT = "USER_CONTROLLER_CANCLE_EVENT";
        #endregion
        #region Public Fields

        //Member variable to Hold the device.MAC address to uniquely identify it
        private string _deviceID;
        //Member variable to Hold the result of the operation
        private bool _result;
        //Member variable to Hold the exceptopn status
        private OperationStatusInfo _reason;
        // Member variable for the return user value
        private UserValue _user;
        // Member variable to Hold the number of user values
        private int _count = 1;

        // Member variable to Hold the if any exception format parameters
        private List<string> _formatParams;
        // Member variable for the return simple login value
        private SimpleLoginValue _simpleLogin;

        #endregion
        #region Properties

        /// <summary>
        /// Returns MAC address of the device being referenced.
        /// </summary>
        public string DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }
        /// <summary>
        /// Returns the result of the operation.
        /// </summary>
        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Returns the reason for an unsuccessful operation.
        /// </summary>
        public OperationStatusInfo Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        /// <summary>
        /// Returns the user associated with the result.
        /// </summary>
        public UserValue User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Returns the users count available in a device. 
        /// </summary>
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// Returns the SimpleLoginValue
        /// </summary>
        public SimpleLoginValue SimpleLogin
        {
            get { return _simpleLogin; }
            set { _simpleLogin = value; }
        }

        /// <summary>
        /// Returns the Format Params.
        /// </summary>
        public List<string> FormatParams
        {
            get { return _formatParams; }
            set { _formatParams = value; }
        }

        /// <summary>
        /// Add the Format Param
        /// </summary>
        public void AddFormatParams(string param)
        {
            // The list is created on first add, so FormatParams stays null until a parameter is
            // added.
            if (_formatParams == null)
            {
                _formatParams = new List<string>();
            }
            _formatParams.Add(param);
        }

        #endregion

    }
}
