/*
 * Defines an authentication failure that extends DeviceControllerException and carries an
 * OperationStatusInfo; each of the three constructors stores the given status, which is
 * OperationStatusInfo.Unknown when the caller omits it.
 */
namespace VELRITIX.AccessDevice.DeviceController
{
    using System;
    
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    /// <summary>
    /// It will be thrown when there is a authentication issue
    /// </summary>
    public class DeviceControllerAuthenticationException : DeviceControllerException
    {


        public DeviceControllerAuthenticationException(string message, OperationStatusInfo statusInfo = OperationStatusInfo.Unknown)
            : base(message)
        {
            this.StatusInfo = statusInfo;
        }

        public DeviceControllerAuthenticationException(OperationStatusInfo statusInfo = OperationStatusInfo.Unknown)
            : base()
        {
            this.StatusInfo = statusInfo;
        }
        public DeviceControllerAuthenticationException(string message, Exception cause, OperationStatusInfo statusInfo = OperationStatusInfo.Unknown)
            : base(message, cause)
        {
            this.StatusInfo = statusInfo;
        }

        /// <summary>
        /// Has a public setter, so code that catches the exception can overwrite the status passed
        /// to the constructor.
        /// </summary>
        public OperationStatusInfo StatusInfo { get; set; }
    }
}
