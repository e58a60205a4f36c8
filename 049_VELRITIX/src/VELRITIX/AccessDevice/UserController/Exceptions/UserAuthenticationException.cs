#region

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace VELRITIX.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// Thrown when signing in to the device for user management fails.
    /// </summary>
    public class UserAuthenticationException : UserControllerException
    {
        public UserAuthenticationException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
