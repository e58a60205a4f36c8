#region

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace VELRITIX.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// Thrown with a task status for a failure that has no more specific exception.
    /// </summary>
    public class GenericUserControllerException : UserControllerException
    {
        public GenericUserControllerException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
