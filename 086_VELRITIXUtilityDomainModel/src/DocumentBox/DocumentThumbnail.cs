using System;

namespace VELRITIX.Utility.DomainModel.DocumentBox {

    /// <summary>
    /// Document Thumbnail Response Model
    /// </summary>
    public class DocumentThumbnail {
        /// <summary> 
        /// Content
        /// </summary>
		public byte[]? Content { get; set; }

        /// <summary> 
        /// Content Type
        /// </summary>
        public string? ContentType { get; set; }
    }

    /// <summary>
    /// Thumbnail not found exception
    /// </summary>
    public class ThumbnailNotFoundException : Exception {
        /// <summary>
        /// Thumbnail not found exception
        /// </summary>
        public ThumbnailNotFoundException(int thumbId) : base("Thumbnail not found: "  + thumbId) {}
    }
}
