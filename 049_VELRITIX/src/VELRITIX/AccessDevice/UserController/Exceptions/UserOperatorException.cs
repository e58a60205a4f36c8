#region

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace VELRITIX.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// Thrown by the SNMP user operators when a device request fails.
    /// </summary>
    internal class UserOperatorException : UserControllerException
    {
        public UserOperatorException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
