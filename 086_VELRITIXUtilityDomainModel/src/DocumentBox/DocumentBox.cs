namespace VELRITIX.Utility.DomainModel.DocumentBox
{
    using System.Runtime.Serialization;
    using Microsoft.AspNetCore.Mvc;
    using Device.Enums;
    using Enums;
    
    /// <summary>
    /// Serialized as "documentBox", the same contract name DocumentBoxBase uses, so payloads for
    /// either class share member names such as "number", "name", "owner", "boxUsage" and
    /// "filesNumber". Each member carries both DataMember and FromForm with the same key, so a
    /// field renamed in one attribute but not the other binds from a form under one key and
    /// serializes under another. Several property names differ from their wire keys
    /// (AuthenticateMode is "ownerType", UsedSpace is "boxUsage", Lifetime is
    /// "boxFileDeletionDays", IsOverwritable is "overWrite"); clients depend on the key, not the
    /// property name. Number is an int while OldNumber is a string and TempNumber is a nullable
    /// int, so a missing tempNumber binds as null but a missing number binds as 0. The nullable
    /// ints UsedSpace, Capacity and Lifetime stay null when absent, which keeps "not sent" distinct
    /// from zero; MustBeDeletedAfterPrint is likewise a nullable bool, unlike the plain bool
    /// MustBeDeletedAfterSend, which falls back to false.
    /// </summary>
    [DataContract(Name = "documentBox")]
    public class DocumentBox
    {
        /// <summary>
        /// Get or set document box Number
        /// </summary>
        [DataMember(Name = "number")]
        [FromForm(Name = "number")]
        public int Number { get; set; }

        /// <summary>
        /// Get or set old document box Number（Current document box number value）
        /// </summary>
        [DataMember(Name = "oldNumber")]
        [FromForm(Name = "oldNumber")]
        public string OldNumber { get; set; }

        /// <summary>
        /// Get or set tempDocument box Number
        /// </summary>
        [DataMember(Name = "tempNumber")]
        [FromForm(Name = "tempNumber")]
        public int? TempNumber { get; set; }

        /// <summary>
        /// Get or set DocumentBoxName
        /// </summary>
        [DataMember(Name = "name")]
        [FromForm(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Get or set DocumentBoxType
        /// </summary>
        [DataMember(Name = "type")]
        [FromForm(Name = "type")]
        public BoxType Type { get; set; }

        /// <summary>
        /// Get or set document box owner
        /// </summary>
        [DataMember(Name = "owner")]
        [FromForm(Name = "owner")]
        public string Owner { get; set; }

        /// <summary>
        /// Get or set document box user type
        /// </summary>
        [DataMember(Name = "ownerType")]
        [FromForm(Name = "ownerType")]
        public AuthenticateMode? AuthenticateMode { get; set; }

        /// <summary>
        /// Get or set whether the document box is shared
        /// </summary>
        [DataMember(Name = "isShared")]
        [FromForm(Name = "isShared")]
        public bool IsShared { get; set; }

        /// <summary>
        /// Get or set document box password
        /// </summary>
        [DataMember(Name = "password")]
        [FromForm(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Carries the password value next to Password; IsNewPassword and IsPasswordRequired are
        /// separate flags, so the shown model ties none of these three to the others.
        /// </summary>
        [DataMember(Name = "oldPassword")]
        [FromForm(Name = "oldPassword")]
        public string OldPassword { get; set; }

        /// <summary>
        /// Get or set document box isNewPassword
        /// </summary>
        [DataMember(Name = "isNewPassword")]
        [FromForm(Name = "isNewPassword")]
        public bool IsNewPassword { get; set; }

        /// <summary>
        /// Get or set document box isPasswordRequired
        /// </summary>
        [DataMember(Name = "isPasswordRequired")]
        [FromForm(Name = "isPasswordRequired")]
        public bool IsPasswordRequired { get; set; }

        /// <summary>
        /// Get or set the amount of space used in the document box
        /// </summary>
        [DataMember(Name = "boxUsage")]
        [FromForm(Name = "boxUsage")]
        public int? UsedSpace { get; set; }

        /// <summary>
        /// Get or set document box capacity
        /// </summary>
        [DataMember(Name = "boxCapacity")]
        [FromForm(Name = "boxCapacity")]
        public int? Capacity { get; set; }

        /// <summary>
        /// Get or set number of days to keep document in document box
        /// </summary>
        [DataMember(Name = "boxFileDeletionDays")]
        [FromForm(Name = "boxFileDeletionDays")]
        public int? Lifetime { get; set; }

        /// <summary>
        /// Get or set whether or not you have to delete the document after sending
        /// </summary>
        [DataMember(Name = "deleteAfterSend")]
        [FromForm(Name = "deleteAfterSend")]
        public bool MustBeDeletedAfterSend { get; set; }

        /// <summary>
        /// Get or set whether to overwrite the document
        /// </summary>
        [DataMember(Name = "overWrite")]
        [FromForm(Name = "overWrite")]
        public bool IsOverwritable { get; set; } = false;

        /// <summary>
        /// Get or set sub address
        /// </summary>
        [DataMember(Name = "subAddress")]
        [FromForm(Name = "subAddress")]
        public string SubAddress { get; set; }

        /// <summary>
        /// Get or set whether or not you must delete the document after print action
        /// </summary>
        [DataMember(Name = "deleteAfterPrint")]
        [FromForm(Name = "deleteAfterPrint")]
        public bool? MustBeDeletedAfterPrint { get; set; }

        /// <summary>
        /// Get or set the domain name
        /// </summary>
        [DataMember(Name = "domain")]
        [FromForm(Name = "domain")]
        public string Domain { get; set; }

        /// <summary>
        /// Get or set number of files in a document box
        /// </summary>
        [DataMember(Name = "filesNumber")]
        [FromForm(Name = "filesNumber")]
        public int FilesNumber { get; set; }

        /// <summary>
        /// Get or set resolution type
        /// </summary>
        [DataMember(Name = "documentResolution")]
        [FromForm(Name = "documentResolution")]
        public string DocumentResolution { get; set; }

        /// <summary>
        /// Get or set document color type
        /// </summary>
        [DataMember(Name = "documentColor")]
        [FromForm(Name = "documentColor")]
        public string DocumentColor { get; set; }

        /// <summary>
        /// Get or set document size limit
        /// </summary>
        [DataMember(Name = "storingSize")]
        [FromForm(Name = "storingSize")]
        public string StoringSize { get; set; }

        /// <summary>
        /// Get or set document type
        /// </summary>
        [DataMember(Name = "documentType")]
        [FromForm(Name = "documentType")]
        public string DocumentType { get; set; }

        /// <summary>
        /// Get or set document upload date
        /// </summary>
        [DataMember(Name = "uploadDate")]
        [FromForm(Name = "uploadDate")]
        public string UploadDate { get; set; }

        /// <summary>
        /// Get or set old document name
        /// </summary>
        [DataMember(Name = "oldDocumentName")]
        [FromForm(Name = "oldDocumentName")]
        public string OldDocumentName { get; set; }
    }
}
