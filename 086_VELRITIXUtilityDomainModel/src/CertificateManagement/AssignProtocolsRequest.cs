/*
 * A certificate task whose payload maps each installation area to the protocols assigned there;
 * dictionary keys allow only one protocol list per area.
 */
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "assignProtocolsRequest")]
    public class AssignProtocolsRequest : CertificateManagementTask
    {
        [DataMember(Name = "assignProtocols")]
        public IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> AssignProtocols { get; set; }
    }
}
