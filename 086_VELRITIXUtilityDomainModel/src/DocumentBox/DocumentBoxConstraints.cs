namespace VELRITIX.Utility.DomainModel.DocumentBox
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Device.Enums;
    using Enums;
    
    /// <summary>
    /// Document box constraints
    /// </summary>
    [DataContract(Name = "constraints")]
    public class DocumentBoxConstraints
    {
        /// <summary>
        /// Get or set the printing document delete support status
        /// </summary>
        [DataMember(Name = "deleteAfterPrintingSupport")]
        public bool DeleteAfterPrintingSupport { get; set; }

        /// <summary>
        /// Get or set the maximum number of document boxes
        /// </summary>
        [DataMember(Name = "maximumBoxNumber")]
        public int MaximumBoxNumber { get; set; }

        /// <summary>
        /// Get or set the owner setting condition of the document box
        /// </summary>
        [DataMember(Name = "isOwnerSettingEnabled")]
        public bool IsOwnerSettingEnabled { get; set; }

        /// <summary>
        /// Get or set the owner setting of the document box
        /// </summary>
        [DataMember(Name = "ownerSettings")]
        public IEnumerable<OwnerType> OwnerSettings { get; set; }

        /// <summary>
        /// Get or set the owner information list of the document box
        /// </summary>
        [DataMember(Name = "ownersList")]
        public IEnumerable<DocumentBoxOwner> OwnersList { get; set; }

        /// <summary>
        /// Get or set the maximum capacity setting value
        /// </summary>
        [DataMember(Name = "usageRestrictionMaximum")]
        public int UsageRestrictionMaximum { get; set; }

        /// <summary>
        /// Get or set the setting conditions for the maximum capacity
        /// </summary>
        [DataMember(Name = "isUsageRestrictionChangeEnabled")]
        public bool IsUsageRestrictionChangeEnabled { get; set; }

        /// <summary>
        /// Get or set the overwrite setting condition flag
        /// </summary>
        [DataMember(Name = "isOverwriteSettingEnabled")]
        public bool IsOverwriteSettingEnabled { get; set; }

        /// <summary>
        /// Get or set the domain configuration value
        /// </summary>
        [DataMember(Name = "domainList")]
        public IEnumerable<string> DomainList { get; set; }

        /// <summary>
        /// Get or set the subaddress setting condition flag
        /// </summary>
        [DataMember(Name = "isSubAddressEnabled")]
        public bool IsSubAddressEnabled { get; set; }

        /// <summary>
        /// Get or set ccrx home link
        /// </summary>
        [DataMember(Name = "ccrxLink")]
        public string CcrxLink { get; set; }

        /// <summary>
        /// Get or set user authentication-provider
        /// </summary>
        [DataMember(Name = "authenticationMode")]
        public AuthenticateMode? AuthenticationMode { get; set; }

        /// <summary>
        /// Get or set the name of the user logged into VELRITIX
        /// </summary>
        [DataMember(Name = "userLogin")]
        public string UserLogin { get; set; }

        /// <summary>
        /// Get or set current box max quota
        /// </summary>
        [DataMember(Name = "boxMaxQuota")]
        public int BoxMaxQuota { get; set; }

        /// <summary>
        /// Get or set the import-export support flag
        /// </summary>
        [DataMember(Name = "isImportExportSupported")]
        public bool IsImportExportSupported { get; set; }

        /// <summary>
        /// Get or set the Zip Password flag
        /// </summary>
        [DataMember(Name = "zipPassword")]
        public bool ZipPassword { get; set; }

        /// <summary>
        /// Get or set the thumbnail view support flag
        /// </summary>
        [DataMember(Name = "isThumbnailViewSupported")]
        public bool IsThumbnailViewSupported { get; set; }

        /// <summary>
        /// Get or set preview  support flag
        /// </summary>
        [DataMember(Name = "isPreviewSupported")]
        public bool IsPreviewSupported { get; set; }
        /// <summary>
        /// Get or set Document Download  support flag
        /// </summary>
        [DataMember(Name = "isDocumentDownloadSupported")]
        public bool IsDocumentDownloadSupported { get; set; }

        /// <summary>
        /// Get or set document download requires password flag
        /// </summary>
        [DataMember(Name = "documentDownloadRequiresPassword")]
        public bool documentDownloadRequiresPassword { get; set; }
    }
}
