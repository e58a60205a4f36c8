#region

using System;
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
    }
}
