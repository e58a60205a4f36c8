/*
 * Signals that a handler was used before it was initialised; it only forwards the message and the
 * status to the base exception.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.CloudAccessController.Exceptions
{
    public class HandlerNotInitiatedException : CloudAccessControllerException
    {
        public HandlerNotInitiatedException(string message, OperationStatusInfo statusInfo) : base(message, statusInfo)
        {
        }
    }
}
