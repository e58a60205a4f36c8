using System.Runtime.Serialization;
namespace VELRITIX.Utility.DomainModel.DocumentBox
{
    /// <summary>
    /// Download Document Request Model
    /// </summary>
    [DataContract]
    public class DownloadDocumentRequest
    {
        /// <summary>
        /// Box type
        /// </summary>
        [DataMember(Name = "boxType")]
        public int BoxType { get; set; }

        /// <summary>
        /// Box number
        /// </summary>
        [DataMember(Name = "boxNumber")]
        public string? BoxNumber { get; set; }

        /// <summary>
        /// Box password
        /// </summary>
        [DataMember(Name = "boxPassword")]
        public string? BoxPassword { get; set; }

        /// <summary>
        /// Document name
        /// </summary>
        [DataMember(Name = "documentName")]
        public string? DocumentName { get; set; }

        /// <summary>
        /// Page number
        /// </summary>
        [DataMember(Name = "pageNo")]
        public int PageNo { get; set; } = 1;

        /// <summary>
        /// Multi page
        /// </summary>
        [DataMember(Name = "multiPage")]
        public bool MultiPage { get; set; } = true;

        /// <summary>
        /// Document color
        /// </summary>
        [DataMember(Name = "documentColor")]
        public int DocumentColor { get; set; }

        /// <summary>
        /// Format
        /// </summary>
        [DataMember(Name = "format")]
        public string? Format { get; set; }

        /// <summary>
        /// Document password
        /// </summary>
        [DataMember(Name = "documentPassword")]
        public string? DocumentPassword { get; set; }
    }
}
