#region

using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace VELRITIX.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// Base of the user controller exceptions; carries the task status that describes the failure.
    /// </summary>
    public class UserControllerException : Exception
    {
        public UserControllerException(OperationStatusInfo error)
            : base(error.ToString())
        {
            Error = error;
        }

        public OperationStatusInfo Error { get; }

        /// <summary>
        /// Values the message of the error is formatted with (e.g. the logins it concerns); null
        /// until one is added.
        /// </summary>
        public List<string> FormatParams { get; set; }

        public void AddFormatParams(string param)
        {
            (FormatParams ??= new List<string>()).Add(param);
        }
    }
}
