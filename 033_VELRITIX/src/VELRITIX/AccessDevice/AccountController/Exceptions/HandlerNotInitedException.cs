/*
 * An account controller exception that forwards its message and status, and also keeps its own
 * copy of the message.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AccountController.Exceptions;

public class HandlerNotInitedException : AccountControllerException
{
    private string message;

    /// <summary>
    /// Leaves the message field, the base message and StatusInfo unset.
    /// </summary>
    public HandlerNotInitedException()
    {
    }
    public HandlerNotInitedException(string message, OperationStatusInfo statusInfo)
        : base(message, statusInfo)
    {
        this.message = message;
    }
}
