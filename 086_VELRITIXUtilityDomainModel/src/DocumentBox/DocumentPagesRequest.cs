using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Document Pages Request Model
    /// </summary>
    [DataContract(Name = "documentPagesRequest")]
    public class DocumentPagesRequest {
        /// <summary> 
        /// Device Id
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string? DeviceId { get; set; }

        /// <summary> 
        /// Box Number
        /// </summary>
        [DataMember(Name = "boxNumber")]
        public int BoxNumber { get; set; }

        /// <summary> 
        /// Box Type
        /// </summary>
        [DataMember(Name = "boxType")]
        public BoxType BoxType { get; set; }

        /// <summary> 
        /// Box Password
        /// </summary>
        [DataMember(Name = "boxPassword")]
        public string? BoxPassword { get; set; }
        
        /// <summary> 
        /// Document name
        /// </summary>
        [DataMember(Name = "documentName")]
        public string? DocumentName { get; set; }

        /// <summary> 
        /// File Id
        /// </summary>
        [DataMember(Name = "fileId")]
        public string? FileId { get; set; }

        /// <summary> 
        /// Page Count
        /// </summary>
        [DataMember(Name = "pageCount")]
        public int PageCount { get; set; }

    }
}
