using VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer
{
    /// <summary>
    /// Defines the NET LM server response body when calling "RetrieveLicenseInformation" interface.
    /// </summary>
    [DataContract(Name = "licenseInformationModel")]
    public sealed class LicenseInformationModel : BaseLicenseInformation
    {
        /// <summary>
        /// Gets or sets a value indicating "issuing status"
        /// </summary>
        [DataMember(Name = "issueFlag")]
        public IssueFlag IssueFlag { get; set; }

    }
}
