using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;

using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Move Documents Request Model
    /// </summary>
    [DataContract(Name = "moveDocumentDetails")]
    public class MoveDocuments {
        /// <summary> 
        /// Box Type
        /// </summary>
        [FromForm(Name = "boxType")]
        [DataMember(Name = "boxType")]
        public BoxType BoxType { get; set; }

        /// <summary> 
        /// Source Box Number
        /// </summary>
        [FromForm(Name = "sourceBoxNumber")]
        [DataMember(Name = "sourceBoxNumber")]
        public int SourceBoxNumber { get; set; }

        /// <summary> 
        /// Destination Box Number
        /// </summary>
        [FromForm(Name = "destBoxNumber")]
        [DataMember(Name = "destBoxNumber")]
        public int DestBoxNumber { get; set; }

        /// <summary> 
        /// Destination Box Name
        /// </summary>
        [FromForm(Name = "destBoxName")]
        [DataMember(Name = "destBoxName")]
        public string? DestBoxName { get; set; }

        /// <summary> 
        /// Source Box Password
        /// </summary>
        [FromForm(Name = "sourceBoxPassword")]
        [DataMember(Name = "sourceBoxPassword")]
        public string? SourceBoxPassword { get; set; }

        /// <summary> 
        /// Destination Box Password
        /// </summary>
        [FromForm(Name = "destBoxPassword")]
        [DataMember(Name = "destBoxPassword")]
        public string? DestBoxPassword { get; set; }

        /// <summary> 
        /// Overwrite
        /// </summary>
        [FromForm(Name = "overwrite")]
        [DataMember(Name = "overwrite")]
        public bool Overwrite { get; set; }


        /// <summary> 
        /// Document Name
        /// </summary>
        [FromForm(Name = "documentName")]
        [DataMember(Name = "documentName")]
        public string? DocumentName { get; set; }
    }
}
