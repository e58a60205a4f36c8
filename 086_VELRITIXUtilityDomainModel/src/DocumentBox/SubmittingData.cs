using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DocumentBox {

    /// <summary>
    /// Submitting Data
    /// </summary>
    [DataContract(Name = "submittingData")]
    public class SubmittingData {
        /// <summary> 
        /// Task Name
        /// </summary>
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        /// <summary> 
        /// Added Items
        /// </summary>
        [DataMember(Name = "added")]
        public IEnumerable<DocumentBox>? AddedItems { get; set; }

        /// <summary> 
        /// Edited Items
        /// </summary>
        [DataMember(Name = "edited")]
        public IEnumerable<DocumentBox>? EditedItems { get; set; }

        /// <summary> 
        /// Deleted Items
        /// </summary>
        [DataMember(Name = "deleted")]
        public IEnumerable<DocumentBox>? DeletedItems { get; set; }

        /// <summary> 
        /// Deleted Document
        /// </summary>
        [DataMember(Name = "deletedDocuments")]
        public IEnumerable<DocumentBoxDocument>? DeletedDocuments { get; set; }

        /// <summary> 
        /// Edited Document
        /// </summary>
        [DataMember(Name = "editedDocuments")]
        public IEnumerable<DocumentBoxDocument>? EditedDocuments { get; set; }

        /// <summary> 
        /// Move Documents
        /// </summary>
        [DataMember(Name = "moveDocuments")]
        public IEnumerable<MoveDocuments>? MoveDocuments { get; set; }
    }
}
