using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Document box owner model
    /// </summary>
    [DataContract(Name = "boxOwner")]
    public class DocumentBoxOwner {
        /// <summary> 
        /// User Name
        /// </summary>
        [DataMember(Name = "userName")]
        public string? UserName { get; set; }


        /// <summary> 
        /// Login Name
        /// </summary>
        [DataMember(Name = "login")]
        public string? Login { get; set; }


    }
}
