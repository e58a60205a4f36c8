using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Page Request Model
    /// </summary>
    [DataContract(Name = "pageRequest")]
    public class PageRequest {
        /// <summary> 
        /// Document Name
        /// </summary>
        [DataMember(Name = "documentName")]
        public string? DocumentName { get; set; }

        /// <summary> 
        /// Page
        /// </summary>
        [DataMember(Name = "page")]
        public int Page { get; set; }
    }
}
