/*
 * Describes the media attributes of a product in one shape that both ASP.NET Core form binding and
 * data-contract serialization read, because each property carries the same name in its FromForm
 * and DataMember attributes. Each of the three string values is paired with a nullable flag, and
 * the class stores them side by side without checking any link between them.
 */
namespace VELRITIX.Utility.DomainModel.MediaCatalog
{
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;
    /// <summary>
    /// The contract name sets the element name used in serialized output, and only members marked
    /// DataMember are written or read.
    /// </summary>
    [DataContract( Name = "mediaAttribute")]
    public class MediaAttribute
    {
        private string productId;
        [FromForm(Name = "productId")]
        [DataMember( Name = "productId")]
        public string ProductId
            { get { return productId; } set { productId = value; } }
        private string name;
        [FromForm(Name = "name")]
        [DataMember( Name = "name")]
        public string Name
            { get { return name; } set { name = value; } }
        private string paperSize;
        [FromForm(Name = "paperSize")]
        [DataMember( Name = "paperSize")]
        public string PaperSize
            { get { return paperSize; } set { paperSize = value; } }
        /// <summary>
        /// As a bool?, the flag has three states: null when no value was bound or deserialized,
        /// otherwise true or false, so a missing field is not read as false.
        /// </summary>
        private bool? paperSizeSpecified;
        [FromForm(Name = "paperSizeSpecified")]
        [DataMember( Name = "paperSizeSpecified")]
        public bool? PaperSizeSpecified
            { get { return paperSizeSpecified; } set { paperSizeSpecified = value; } }
        private string feedDirection;
        [FromForm(Name = "feedDirection")]
        [DataMember( Name = "feedDirection")]
        public string FeedDirection
            { get { return feedDirection; } set { feedDirection = value; } }
        private bool? feedDirectionSupported;
        [FromForm(Name = "feedDirectionSupported")]
        [DataMember( Name = "feedDirectionSupported")]
        public bool? FeedDirectionSupported
            { get { return feedDirectionSupported; } set { feedDirectionSupported = value; } }
        private string grainDirection;
        [FromForm(Name = "grainDirection")]
        [DataMember( Name = "grainDirection")]
        public string GrainDirection
            { get { return grainDirection; } set { grainDirection = value; } }
        private bool? grainDirectionSupported;
        [FromForm(Name = "grainDirectionSupported")]
        [DataMember( Name = "grainDirectionSupported")]
        public bool? GrainDirectionSupported
            { get { return grainDirectionSupported; } set { grainDirectionSupported = value; } }
    }
}
