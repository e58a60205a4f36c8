using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Upload Csv File Request Model
    /// </summary>
    [DataContract(Name = "uploadCsvFileResponse")]
    public class UploadCsvFileResponse {
        /// <summary> 
        /// Example
        /// </summary>
        [DataMember(Name = "examples")]
        public IEnumerable<string> Examples { get; set; }

        /// <summary> 
        /// File Id
        /// </summary>
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }


    }
}
