using System;

namespace VELRITIX.Utility.DomainModel.DocumentBox {
    /// <summary>
    /// Document Page Response Model
    /// </summary>
    public class DocumentPage {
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
    /// Document Page Not Found Exception
    /// </summary>
    public class DocumentPageNotFoundException : Exception {
        /// <summary>
        /// Document Page Not Found Exception
        /// </summary>
        /// <param name="documentName">Document Name</param>
        public DocumentPageNotFoundException(string documentName) : base("Page not found: " + documentName) {}
    }
}
