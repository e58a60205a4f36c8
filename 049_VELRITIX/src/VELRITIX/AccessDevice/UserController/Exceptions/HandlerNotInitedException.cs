#region

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace VELRITIX.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// Thrown when a model handler is used before its configuration file was loaded.
    /// </summary>
    internal class HandlerNotInitedException : UserControllerException
    {
        public HandlerNotInitedException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
