namespace VELRITIX.Utility.DomainModel.DocumentBox
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Document box model base class
    /// </summary>
    [DataContract(Name = "documentBox")]
    public class DocumentBoxBase
    {
        /// <summary>
        /// Get or set document box number
        /// </summary>
        [DataMember(Name = "number")]
        public int Number { get; set; }

        /// <summary>
        /// Get or set document box name
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Get or set document box owner
        /// </summary>
        [DataMember(Name = "owner")]
        public string Owner { get; set; }

        /// <summary>
        /// Get or set whether or not the box is password protected
        /// </summary>
        [DataMember(Name = "isPasswordRequired")]
        public bool IsPasswordRequired { get; set; }

        /// <summary>
        /// Get or set the amount of space used in the document box
        /// </summary>
        [DataMember(Name = "boxUsage")]
        public int? UsedSpace { get; set; }

        /// <summary>
        /// Get or set document box document count
        /// </summary>
        [DataMember(Name = "filesNumber")]
        public int FilesNumber { get; set; }
    }
}
