namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    using System.Collections.Generic;
    using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
    using Newtonsoft.Json;

    /// <summary>
    /// Update certificate request
    /// </summary>
    public class UpdateCertificateRequest
    {
        /// <summary>
        /// Slot number
        /// </summary>
        public string Slot { get; set; }

        /// <summary>
        /// Cerificate thumbprint
        /// </summary>
        public string PreviousThumbprint { get; set; }

        /// <summary>
        /// Certificate protocol types
        /// </summary>
        public IReadOnlyCollection<AssignmentProtocolType> AssignedProtocols { get; set; }

        /// <summary>
        /// Uploaded certificate file unique identifier
        /// </summary>
        public string FileId { get; set; }

        /// <summary>
        /// Uploaded certificate password
        /// </summary>
        public string Password { get; set; }
    }
}
