using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.CertificateManagement
{
    /// <summary>
    /// Service descriptor for the Certificate Management service.
    /// </summary>
    public class CertificateManagementDescriptor : ApplicationServiceDescriptor
    {
        /// <summary>
        /// URI name used in service routing (certificate-service).
        /// </summary>
        public override string UriName => "certificate-service";

        /// <summary>
        /// Service name identifier for the Certificate Management implementation.
        /// </summary>
        public override ServiceName Name => ServiceName.CertificateManagement;

        /// <summary>
        /// The certificate and SCEP operations the service schedules; its controller, a
        /// certificate management worker, executes them.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>
        {
            OperationType.ImportCertificate,
            OperationType.DeleteCertificate,
            OperationType.AssignProtocols,
            OperationType.AddSCEPSettings,
            OperationType.EditSCEPSettings,
            OperationType.GetSCEPSettings,
            OperationType.CheckSCEPRevocationStatus,
            OperationType.RenewCertificate,
            OperationType.ViewCSR,
        };
    }
}
