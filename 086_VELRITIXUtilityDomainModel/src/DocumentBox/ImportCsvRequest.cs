using System.Collections.Generic;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Import CSV Request Model
    /// </summary>
    [DataContract(Name = "importCsvRequest")]
    public class ImportCsvRequest {
        /// <summary> 
        /// FileId
        /// </summary>
        [DataMember(Name = "fileId")]
        public string? FileId { get; set; }

        /// <summary> 
        /// Mapping
        /// </summary>
        [DataMember(Name = "mapping")]
        public IDictionary<DocumentBoxProperties, int> Mapping { get; set; }


    }
}
