using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Information about a package file
    /// </summary>
    [DataContract(Name = "packageInformation")]
    public sealed class PackageInformation
    {
        /// <summary>
        /// Package deployment ID
        /// </summary>
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        /// <summary>
        /// Package application ID
        /// </summary>
        [DataMember(Name = "applicationId"), Required]
        public string ApplicationId { get; set; }

        /// <summary>
        /// Application name of the package
        /// </summary>
        [DataMember(Name = "applicationName")]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Version number
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        /// Header 01 major version
        /// </summary>
        [DataMember(Name = "header1MajorVersion")]
        public int Header1MajorVersion { get; set; }

        /// <summary>
        /// Header 01 minor version
        /// </summary>
        [DataMember(Name = "header1MinorVersion")]
        public int Header1MinorVersion { get; set; }

        /// <summary>
        /// Header 02 major version
        /// </summary>
        [DataMember(Name = "header2MajorVersion")]
        public int Header2MajorVersion { get; set; }

        /// <summary>
        /// Header 02 minor version
        /// </summary>
        [DataMember(Name = "header2MinorVersion")]
        public int Header2MinorVersion { get; set; }

        /// <summary>
        /// Activation required flag
        /// </summary>
        [DataMember(Name = "isActivationRequired")]
        public bool IsActivationRequired { get; set; }

        /// <summary>
        /// KMC flag
        /// </summary>
        [DataMember(Name = "kmc")]
        public bool KMC { get; set; }

        /// <summary>
        /// Builds a single-line summary of the package for logs and messages, with fields in
        /// declaration order separated by commas.
        /// </summary>
        public override string ToString()
        {
            // The KMC flag is not part of the summary, so two packages that differ only in that
            // flag print the same text.
            StringBuilder sb = new StringBuilder();
            sb.Append("Package information:");
            // A null string property interpolates as empty text, so a missing value shows as
            // "package id = ," and no exception is thrown.
            sb.Append($" package id = {PackageId},");
            sb.Append($" application id = {ApplicationId},");
            sb.Append($" application name = {ApplicationName},");
            sb.Append($" version = {Version},");
            sb.Append($" major version 1 = {Header1MajorVersion},");
            sb.Append($" minor version 1 = {Header1MinorVersion},");
            sb.Append($" major version 2 = {Header2MajorVersion},");
            sb.Append($" minor version 2 = {Header2MinorVersion},");
            // The last field has no trailing comma, so the summary ends cleanly.
            sb.Append($" activation is required = {IsActivationRequired}");
            return sb.ToString();
        }
    }

}
