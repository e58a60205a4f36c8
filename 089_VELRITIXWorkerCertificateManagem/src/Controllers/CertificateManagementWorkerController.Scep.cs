using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Threading.Tasks;

namespace VELRITIX.Worker.CertificateManagement.Controllers
{
    /// <summary>
    /// The SCEP operations as the certificate management service sends them
    /// (CertificateManagement_* and EnrollSCEPCertificate): they carry the same parameters as
    /// the plain SCEP operations and go through the same handlers.
    /// </summary>
    public abstract partial class CertificateManagementWorkerController<T>
    {
        private Task<OperationExecutionResult> ProcessAddScepSettings(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            return AddScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback);
        }

        private Task<OperationExecutionResult> ProcessEditScepSettings(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            return EditScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback);
        }

        private Task<OperationExecutionResult> ProcessGetScepSettings(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            return GetScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback);
        }

        /// <summary>
        /// Enrolment writes the SCEP settings and has the device request its certificate: the add
        /// handler with a full (not CSR-only) request.
        /// </summary>
        private Task<OperationExecutionResult> ProcessEnrollScepCertificate(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            return AddScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback, false);
        }
    }
}
