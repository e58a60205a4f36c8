using System;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions
{
    /// <summary>
    /// Thrown by a certificate controller when a device operation fails; carries the status to report.
    /// </summary>
    public class CertificateControllerException : Exception
    {
        public CertificateControllerException(OperationStatusInfo operationResult)
            : base($"Certificate controller operation failed: {operationResult}")
        {
            OperationResult = operationResult;
        }

        /// <summary>
        /// The same with the exception that caused the failure.
        /// </summary>
        public CertificateControllerException(OperationStatusInfo operationResult, Exception e)
            : base($"Certificate controller operation failed: {operationResult}", e)
        {
            OperationResult = operationResult;
        }

        /// <summary>
        /// The status the failed operation reports.
        /// </summary>
        public OperationStatusInfo OperationResult { get; }
    }
}
