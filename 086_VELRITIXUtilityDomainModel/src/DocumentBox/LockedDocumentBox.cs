using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Locked Document Box Model
    /// </summary>
    [DataContract(Name = "lockedDocumentBox")]
    public class LockedDocumentBox {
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


    }
}
