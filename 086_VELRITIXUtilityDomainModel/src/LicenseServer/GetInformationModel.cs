using VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer
{
    /// <summary>
    /// Defines the NET LM server response body when calling "GetLicenseInformation" interface.
    /// </summary>
    [DataContract(Name = "getInformationModel")]
    public sealed class GetInformationModel : BaseLicenseInformation
    {
        /// <summary>
        /// Gets or sets a value indicating "license activation code".
        /// </summary>
        [DataMember(Name = "ActFnCode")]
        public string ActFnCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating "issuing status"
        /// </summary>
        [DataMember(Name = "issueFlag")]
        public LicenseInformationIssueFlag IssueFlag { get; set; }

    }
}
