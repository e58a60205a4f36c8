/*
 * Declares the contract for certificate management. Most methods create a device certificate task
 * from a device id, a request model and the creator's name, each returning an integer
 * asynchronously. Synchronous lookups take either a task id or a device id and return a string.
 * The contract also converts between a CertificateConfigurationInfo and a sequence of task-manager
 * Operations, and reports a device's available assignment protocols and certificate constraints.
 * The activator registers CertificateManagementService as its singleton implementation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Service.CertificateManagement.Services.Abstract
{
    /// <summary>
    /// Service providing functionality of Certificate Management.
    /// </summary>
    public interface ICertificateManagementService
    {
        Task<int> CreateImportTask(
            string deviceId,
            ImportCertificateRequest request,
            string createdBy);
        Task<int> CreateDeleteTask(
            string deviceId,
            DeleteCertificateIdentityRequest request,
            string createdBy);
        Task<int> CreateAssignTask(
            string deviceId,
            AssignProtocolsRequest request,
            string createdBy);
        Task<int> CreateAddScepSettingsTask(
            string deviceId,
            AddScepSettingsRequest request,
            string createdBy);

        Task<int> CreateEditScepSettingsTask(
            string deviceId,
            EditScepSettingsRequest request,
            string createdBy);

        Task<int> CreateGetScepSettingsTask(
            string deviceId,
            GetScepSettingsRequest request,
            string createdBy);

        /// <summary>
        /// This and the other string lookups keyed by task id return text whose format is set by
        /// the implementation.
        /// </summary>
        string GetScepSettingsFromDb(int taskId);

        Task<int> CreateCheckRevocationStatusTask(
            string deviceId,
            CheckRevocationStatusRequest request,
            string createdBy);

        string GetRevocationStatus(int taskId);

        Task<int> CreateClearScepSettingsTask(
            string deviceId,
            ClearScepSettingsRequest request,
            string createdBy);
        Task<int> CreateRenewDeviceScepCertificateTask(
            string deviceId,
            RenewDeviceScepCertificateRequest request,
            string createdBy);

        string GetCertificateContent(string deviceId, string certificateNumber);

        string GetCSRContent(int taskId);

        Task<int> CreateViewCsrTask(
            string deviceId,
            ViewCsrContentRequest request,
            string createdBy);

        /// <summary>
        /// CreateOperations and CreateModel convert in opposite directions between a configuration
        /// and a sequence of operations, and only CreateOperations is asynchronous.
        /// </summary>
        Task<IEnumerable<Operation>> CreateOperations(CertificateConfigurationInfo configuration);
        CertificateConfigurationInfo CreateModel(IEnumerable<Operation> operations);
        IEnumerable<AssignmentProtocolType> GetAvailableProtocols(string deviceId);

        CertificateConstraints GetCertificateConstraints(string deviceId);
    }
}
