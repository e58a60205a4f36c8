/*
 * Defines the base exception of the cloud access controller. It carries an OperationStatusInfo
 * next to the message and the optional inner exception, so callers can read a status along with
 * the error text.
 */
using System;

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.CloudAccessController.Exceptions
{
    public class CloudAccessControllerException : Exception
    {
        private OperationStatusInfo statusInfo;

        public CloudAccessControllerException(string message, OperationStatusInfo statusInfo)
            : base(message)
        {
            this.StatusInfo = statusInfo;
        }

        public CloudAccessControllerException(string message, OperationStatusInfo statusInfo, Exception innerException)
            : base(message, innerException)
        {
            this.StatusInfo = statusInfo;
        }

        /// <summary>
        /// This property is settable, so the status can still be changed after the exception is
        /// constructed.
        /// </summary>
        public OperationStatusInfo StatusInfo
        {
            get
            {
                return statusInfo;
            }

            set
            {
                statusInfo = value;
            }
        }
    }
}
