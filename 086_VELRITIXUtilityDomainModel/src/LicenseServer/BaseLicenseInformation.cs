using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer
{
    /// <summary>
    /// A base class for license information query.
    /// </summary>
    [DataContract(Name = "baseLicenseInformation")]
    public class BaseLicenseInformation
    {
        /// <summary>
        /// Gets or sets a value indicating "productID".
        /// </summary>
        [DataMember(Name = "productId")]
        public string ProductID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating "serialNumber".
        /// </summary>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating "applicationId".
        /// </summary>
        [DataMember(Name = "applicationId")]
        public string ApplicationId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating "applicationName".
        /// </summary>
        [DataMember(Name = "applicationName")]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating "licenseKey".
        /// </summary>
        [DataMember(Name = "licenseKey")]
        public string LicenseKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating date "issueDate".
        /// </summary>
        [DataMember(Name = "issueDate")]
        public string IssueDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the execution is successful.
        /// </summary>
        [DataMember(Name = "success")]
        public bool Success { get; set; }
    }
}
