namespace VELRITIX.Utility.DomainModel.DocumentBox
{
    using System.Runtime.Serialization;
    using Enums;
    
    /// <summary>
    /// Document model for document box
    /// </summary>
    [DataContract(Name = "documentBoxDocument")]
    public class DocumentBoxDocument
    {
        /// <summary>
        /// Get or set document Id
        /// </summary>
        [DataMember(Name = "documentId")]
        public int DocumentId { get; set; }

        /// <summary>
        /// Get or set device Id
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Get or set document box number
        /// </summary>
        [DataMember(Name = "boxNumber")]
        public int BoxNumber { get; set; }

        /// <summary>
        /// Get or set document box type
        /// </summary>
        [DataMember(Name = "boxType")]
        public BoxType BoxType { get; set; }

        /// <summary>
        /// Get or set document box password
        /// </summary>
        [DataMember(Name = "boxPassword")]
        public string BoxPassword { get; set; }

        /// <summary>
        /// Get or set document name
        /// </summary>
        [DataMember(Name = "documentName")]
        public string DocumentName { get; set; }

        /// <summary>
        /// Get or set document Time
        /// </summary>
        [DataMember(Name = "dateTime")]
        public string DateTime { get; set; }

        /// <summary>
        /// Get or set number of pages in document
        /// </summary>
        [DataMember(Name = "pageCount")]
        public int PageCount { get; set; }

        /// <summary>
        /// Get or set document file size
        /// </summary>
        [DataMember(Name = "documentSize")]
        public long DocumentSize { get; set; }

        /// <summary>
        /// Get or set document display image resolution
        /// </summary>
        [DataMember(Name = "resolution")]
        public byte? Resolution { get; set; }

        /// <summary>
        /// Get or set resolutions image color
        /// </summary>
        [DataMember(Name = "color")]
        public byte? Color { get; set; }

        /// <summary>
        /// Get or set the document display size
        /// </summary>
        [DataMember(Name = "storingSize")]
        public string StoringSize { get; set; }

        /// <summary>
        /// Get or set formatting of displayed document
        /// </summary>
        [DataMember(Name = "documentType")]
        public string DocumentType { get; set; }

        /// <summary>
        /// Get or set old document name
        /// </summary>
        [DataMember(Name = "oldDocumentName")]
        public string OldDocumentName { get; set; }

        /// <summary>
        /// Get or set the file path
        /// </summary>
        [DataMember(Name = "filePath")]
        public string FilePath { get; set; }
    }
}
