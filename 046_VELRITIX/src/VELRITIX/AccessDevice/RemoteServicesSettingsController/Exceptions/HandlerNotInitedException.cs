/*
 * Reports use of a catalog before its document is loaded, always with ErrorCode.InternalError.
 */
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions
{
    public class HandlerNotInitedException : RemoteSettingsControllerException
    {
        public HandlerNotInitedException(string message) 
            : base(ErrorCode.InternalError, message)
        {
        }
    }
}
