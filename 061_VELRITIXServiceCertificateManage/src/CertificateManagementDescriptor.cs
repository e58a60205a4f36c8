using OBROVIK.Utility.DomainModel.ServiceRegistry;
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
    }
}
