/*
 * Bundles the per-area protocol map also used by AssignProtocolsRequest with the file-based and
 * subject-based assignments also held by AssignConfiguration, without task fields; a nested file
 * assignment loses its FileName when serialized.
 */
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "assignProtocolsWorkerParams")]
    public class AssignProtocolsWorkerParams
    {
        [DataMember(Name = "assignProtocols")]
        public IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> AssignProtocols { get; set; }

        [DataMember(Name = "assignProtocolsForFile")]
        public AssignProtocolsForFile AssignProtocolsForFile { get; set; }

        [DataMember(Name = "assignProtocolsForSubject")]
        public AssignProtocolsForSubject AssignProtocolsForSubject { get; set; }
    }
}
