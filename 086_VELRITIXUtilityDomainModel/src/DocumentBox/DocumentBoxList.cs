using System.Collections.Generic;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Document box list response model
    /// </summary>
    [DataContract(Name = "documentBoxList")]
    public class DocumentBoxList {
        /// <summary> 
        /// Document Box List
        /// </summary>
        [DataMember(Name = "documentBoxes")]
        public IEnumerable<DocumentBox>? DocumentBoxes { get; set; }

        /// <summary> 
        /// Locked Document Boxes
        /// </summary>
        [DataMember(Name = "lockedDocumentBoxes")]
        public IEnumerable<LockedDocumentBox>? LockedDocumentBoxes { get; set; }

        /// <summary>
        /// Supported Document Box Types
        /// </summary>
        [DataMember(Name = "supportedBoxTypes")]
        public IEnumerable<BoxType> SupportedBoxTypes { get; set; }

        /// <summary>
        /// Maximum number of boxes supported by device
        /// </summary>
        [DataMember(Name = "maximumBoxNumber")]
        public int MaximumBoxNumber { get; set; }

        /// <summary>
        /// Indicates whether owner setting is enabled
        /// </summary>
        [DataMember(Name = "isOwnerSettingEnabled")]
        public bool IsOwnerSettingEnabled { get; set; }

        /// <summary>
        /// Owner Settings
        /// </summary>
        [DataMember(Name = "ownerSettings")]
        public IEnumerable<OwnerType>? OwnerSettings { get; set; }

        /// <summary>
        /// Owners List
        /// </summary>
        [DataMember(Name = "ownersList")]
        public IEnumerable<DocumentBoxOwner>? OwnersList { get; set; }

        /// <summary>
        /// Levels for usage restriction
        /// </summary>
        [DataMember(Name = "usageRestrictionMaximum")]
        public int UsageRestrictionMaximum { get; set; }

        /// <summary>
        /// Indicates whether usage restriction change is enabled
        /// </summary>
        [DataMember(Name = "isUsageRestrictionChangeEnabled")]
        public bool IsUsageRestrictionChangeEnabled { get; set; }

        /// <summary>
        /// Indicates whether overwrite setting is enabled
        /// </summary>
        [DataMember(Name = "isOverwriteSettingEnabled")]
        public bool IsOverwriteSettingEnabled { get; set; }

        /// <summary>
        /// List of domains
        /// </summary>
        [DataMember(Name="domainList")]
        public IEnumerable<string>? DomainList { get; set; }

        /// <summary>
        /// Indicates whether sub address is enabled
        /// </summary>
        [DataMember(Name="isSubAddressEnabled")]
        public bool IsSubAddressEnabled { get; set; }

        /// <summary>
        /// CCRX Destination Link
        /// </summary>
        [DataMember(Name="ccrxLink")]
        public string? CcrxLink { get; set; }
    }
}
