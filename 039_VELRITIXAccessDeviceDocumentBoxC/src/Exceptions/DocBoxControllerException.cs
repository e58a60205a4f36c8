/*
 * Exceptions for the document box controller that carry an OperationStatusInfo alongside the
 * message, so a caller can read a status code from what it catches.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;

namespace VELRITIX.AccessDevice.DocumentBoxController.Exceptions
{
    public class DocBoxControllerException : Exception
    {
        public OperationStatusInfo StatusInfo { get; set; }
        public DocBoxControllerException(OperationStatusInfo statusInfo)
            : base()
        {
            this.StatusInfo = statusInfo;
        }
        public DocBoxControllerException(string message, OperationStatusInfo statusInfo) : base(message) { this.StatusInfo = statusInfo; }
    }

    /// <summary>
    /// BaseHandler.ThrowNotInitedException throws this with InternalError when a handler is queried
    /// before its XML is loaded.
    /// </summary>
    public class HandlerNotInitedException : DocBoxControllerException
    {
        public HandlerNotInitedException(string message, OperationStatusInfo statusInfo) : base(message, statusInfo) { }

    }
}
