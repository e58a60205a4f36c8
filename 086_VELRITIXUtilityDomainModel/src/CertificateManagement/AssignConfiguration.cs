/*
 * Groups two protocol assignments, one naming a certificate by id and password and one naming it
 * by subject text, under the assignConfiguration contract.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "assignConfiguration")]
    public class AssignConfiguration
    {
        [DataMember(Name = "assignProtocolsForFile")]
        public AssignProtocolsForFile AssignProtocolsForFile { get; set; }

        [DataMember(Name = "assignProtocolsForSubject")]
        public AssignProtocolsForSubject AssignProtocolsForSubject { get; set; }
    }
}
